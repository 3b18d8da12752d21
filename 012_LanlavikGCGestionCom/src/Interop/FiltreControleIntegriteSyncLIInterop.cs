using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Filtre utilisé pour les exceptions en Interopérabilité
    /// </summary>
    [DataContract]
    public class FiltreControleIntegriteSyncLiInterop
	{
        /// <summary>
        /// Type de ligne
        /// </summary>
        [DataMember]
        public string TypeLigne { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        public DateTime Id { get; set; }

        /// <summary>
        /// Site
        /// </summary>
        [DataMember]
        public string Site { get; set; }

        /// <summary>
        /// Nr
        /// </summary>
        [DataMember]
        public int Nr { get; set; }
	}
}
