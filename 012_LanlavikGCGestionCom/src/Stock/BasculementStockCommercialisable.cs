/*
 * Bundles the detail lines of a commercial stock transfer with a dictionary of extra information
 * keyed by Guid. Neither property is initialized, so both start null.
 */
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class BasculementStockCommercialisable
    {
        [DataMember]
        public List<TransfertStockCommercialisableDetail> ListeTransfertStockCommercialisableDetail
        {
            get;
            set;
        }

        [DataMember]
        public Dictionary<Guid, TransfertStockCommercDetailInfosSupplementaires> ListeTransfertStockCommercDetailInfosSupplementaires
        {
            get;
            set;
        }
    }
}
