using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// SocieteId and SiteId travel as strings, not Guids, so the receiver must parse them.
    /// </summary>
    [DataContract]
    public class MoulinetteRapportTraitementInterop
    {
        /// <summary>
        /// Id de la société
        /// </summary>
        [DataMember]
        public string SocieteId { get; set; }

        /// <summary>
        /// Id du site
        /// </summary>
        [DataMember]
        public string SiteId { get; set; }

        /// <summary>
        /// Indique si on est sur un site central
        /// </summary>
        [DataMember]
        public bool EstSiteCentral { get; set; }
    }
}
