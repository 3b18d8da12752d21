using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// InteropConteneur pour un avis d'expedition MAIL
    /// </summary>
    [DataContract]
    public class AvisExpeditionMailInterop
	{
        /// <summary>
        /// Identifiant de l'expedition (Uniqueidentifier)
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public Common.GuidNullableContainer ExpeditionId { get; set; }


        /// <summary>
        /// Identifiant document (Uniqueidentifier)
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public Common.GuidNullableCollectionContainer ListeDocumentId { get; set; }

	}
}
