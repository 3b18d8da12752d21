/*
 * Holds the four values that VinBloquePdtModule passes to its blocked-product list query.
 */
using System;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    public class VinBloquePdtFilter
    {      
		public System.Guid vinBloquePdtId;
        public string typeDeBlocageId;
		public System.DateTime dateDuJour;
		public System.Guid entrFiscId;
    }
}
