using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Corréspondance externe d'un tiers de connecteur dans GC
    /// </summary>
    [DataContract]
    public class CorrespondanceTiersConnecteur
    {
        /// <summary>
        /// Code externe
        /// </summary>
        [DataMember]
        public string CodeExterne
        {
            // The tiers key on the connector side. A lookup by this code finds the GC tiers
            // through TiersId.
            get;
            set;
        }

        /// <summary>
        /// Id client
        /// </summary>
        [DataMember]
        public Guid TiersId
        {
            // A Guid, so an unmapped value reads as Guid.Empty rather than null.
            get;
            set;
        }
    }
}
