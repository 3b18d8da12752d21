using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Info de la journalisation pour une fusion de client
    /// </summary>
    [DataContract]
    public class JournalisationFusionClientInterop
	{
        /// <summary>
        /// Code destination
        /// </summary>
        [DataMember]
        public string TiersCodeDestination { get; set; }

        /// <summary>
        /// Code origine
        /// </summary>
        [DataMember]
        public string TiersCodeOrigine { get; set; }

        /// <summary>
        /// Id destination
        /// </summary>
        [DataMember]
        public string TiersDestinationId { get; set; }

        /// <summary>
        /// Id origine
        /// </summary>
        [DataMember]
        public string TiersOrigineId { get; set; }

        /// <summary>
        /// Nom destination
        /// </summary>
        [DataMember]
        public string TiersNomDestination { get; set; }

        /// <summary>
        /// Nom origine
        /// </summary>
        [DataMember]
        public string TiersNomOrigine { get; set; }
	}
}
