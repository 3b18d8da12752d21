using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Infos pour un enregistrement de journal sur la compta des matériels
    /// </summary>
    [DataContract(Namespace = "")]
    public class JournalInfoComptaMat
    {
        /// <summary>Property NrCvi</summary>
        /// <returns>NrCvi</returns>
        [DataMember]
        public string NrCvi { get; set; }

        /// <summary>Property NrAccise</summary>
        /// <returns>NrAccise</returns>
        [DataMember]
        public string NrAccise { get; set; }

        /// <summary>Property EntrFiscLib</summary>
        /// <returns>EntrFiscLib</returns>
        [DataMember]
        public string EntrFiscLib { get; set; }

        /// <summary>Property DernierMoisDRMCloture</summary>
        /// <returns>DernierMoisDRMCloture</returns>
        [DataMember]
        public DateTime? DernierMoisDRMCloture { get; set; }
    }
}
