using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe contenant les informations de l'envoi d'un mail
    /// </summary>
    public class MailInterop
    {
        /// <summary>
        /// Les expéditeur du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Sender { get; set; }

        /// <summary>
        /// Liste des destinataires du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 Destinataires { get; set; }
        
        /// <summary>
        /// Liste des destinataires en copie
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 CarbonCopy { get; set; }
        
        /// <summary>
        /// Liste des destinataires en copie cachée
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 BlindCarbonCopy { get; set; }

        /// <summary>
        /// Sujet du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Title { get; set; }

        /// <summary>
        /// Corps en html du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 ContentHtml { get; set; }

        /// <summary>
        /// Corps en texte du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 ContentText { get; set; }

        /// <summary>
        /// Liste des pices jointes au mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 Attachment { get; set; }

		/// <summary>
		/// Liste des codes des destinataires du mail
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public StringCollectionContainer2 DestinatairesCodes { get; set; }

		/// <summary>
		/// The flag is serialized as an XML element, so a missing element reads as false.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
	    public bool EnvoiSilencieux { get; set; }

		/// <summary>
		/// A null ModeleMailId leaves out the element when serialized.
		/// </summary>
		[System.Xml.Serialization.XmlElement]
	    public string ModeleMailId { get; set; }
    }
}
