/*
 * Holds one stock block of a CAVE line: opening and closing stock, the list of detail movements,
 * BALAN iterations grouped by CodeBaliseEnum value, a ComplementObservations string and a
 * ComplementsVrac map keyed by string.
 */
using Lanlavik.GC.Common.Entities.SysConfig;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneCAVEStocks
    {

        private List<DRMDematLigneDetailCAVE> _details = new List<DRMDematLigneDetailCAVE>();
        /// <summary>
        /// Keys are nullable CodeBaliseEnum values, but Dictionary rejects a null key with
        /// ArgumentNullException, so only keys that hold a value can be stored. Each key's list
        /// does not exist until a caller creates it, and it must be created before iterations are
        /// added.
        /// </summary>
        private Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> _dicBalisesIterationsBALAN = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();

        private Dictionary<string, decimal> _complementsVrac = new Dictionary<string, decimal>();

        [DataMember]
        public decimal StockDebut { get; set; }

        [DataMember]
        public decimal StockFin { get; set; }

        [DataMember]
        public List<DRMDematLigneDetailCAVE> Details { get { return _details; } private set { _details = value; } }

        [DataMember]
        public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> DicBalisesIterationsBALAN { get { return _dicBalisesIterationsBALAN; } private set { _dicBalisesIterationsBALAN = value; } }

        [DataMember]
        public string ComplementObservations { get; set; }

        [DataMember]
        public Dictionary<string, decimal> ComplementsVrac { get { return _complementsVrac; } private set { _complementsVrac = value; } }
    }
}
