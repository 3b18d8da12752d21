using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// InteropConteneur pour un avis d'expedition PDF
    /// </summary>
    [DataContract]
    public class AvisExpeditionPdfInterop
	{
        /// <summary>
        /// Chemin complet du fichier Pdf généré (chaine)
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public string CheminCompletFichierPdf { get; set; }

		/// <summary>
		/// Identifiant de l'expedition (Uniqueidentifier)
		/// </summary>
		[DataMember]
        [System.Xml.Serialization.XmlElement]
		public Common.GuidNullableContainer ExpeditionId { get; set; }


		///<summary>
		///Identifiant document d'expédition (Uniqueidentifier)
		///</summary>
		[DataMember]
		public Common.GuidNullableContainer DocumentId { get; set; }


	}
}
