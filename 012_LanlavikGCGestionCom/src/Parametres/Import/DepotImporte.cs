/*
 * Adds NumeroLigne and three plain string codes (EntrepotFiscalCode, PaysCode, TitreCode) to Depot
 * for import.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Parametres.Import
{
    [DataContract]
    public class DepotImporte : Depot
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string EntrepotFiscalCode { get; set; }

        [DataMember]
        public string PaysCode { get; set; }

        [DataMember]
        public string TitreCode { get; set; }
    }
}
