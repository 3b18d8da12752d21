using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classes contenant les paramètres de lookup
    /// </summary>
    [DataContract]
    public class DRMDematCodeINAOLookupFilter
    {
        #region Propriétés

        /// <summary>
        /// Filter used for INAO code lookups. Its bool fields default to false when not sent.
        /// </summary>
        [DataMember]
        public bool FamilleSepareeParCepage { get; set; }

        [DataMember]
        public string QualiteVinAlc { get; set; }

        [DataMember]
        public string Variante { get; set; }

        /// <summary>
        /// VCI
        /// True: Vin de Cepage Indiqué
        /// False: Autre
        /// </summary>
        [DataMember]
        public bool VCI { get; set; }

        #endregion
    }
}
