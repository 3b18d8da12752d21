/*
 * Describes one CRD line identified by CategorieFiscaleCapsule, Centilitrage and CouleurCapsule.
 * It holds opening and closing stock, a list of quantity details, CAPSUDemat iterations keyed by
 * CodeBaliseEnum and a TypeDRM string.
 */
using Lanlavik.GC.Common.Entities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneCRD
    {
        private List<DRMDematLigneDetailCRD> _details = new List<DRMDematLigneDetailCRD>();
        /// <summary>
        /// As in DRMDematLigneCAVEStocks, Add throws for a null CodeBaliseEnum? key, and the caller
        /// must create each key's list.
        /// </summary>
        private Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> _dicBalisesIterationsCAPSUDemat = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();

        [DataMember]
        public string CategorieFiscaleCapsule { get; set; }

        [DataMember]
        public string Centilitrage { get; set; }

        [DataMember]
        public string CouleurCapsule { get; set; }

        [DataMember]
        public List<DRMDematLigneDetailCRD> Details { get { return _details; } private set { _details = value; } }

        [DataMember]
        public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> DicBalisesIterationsCAPSUDemat { get { return _dicBalisesIterationsCAPSUDemat; } private set { _dicBalisesIterationsCAPSUDemat = value; } }

        /// <summary>
        /// The stocks are decimal, while each detail counts whole units in an int Quantite.
        /// </summary>
        [DataMember]
        public decimal StockDebut { get; set; }

        [DataMember]
        public decimal StockFin { get; set; }

        [DataMember]
        public string TypeDRM { get; set; }
    }
}
