using System;
using System.Runtime.Serialization;



namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Informations permettant de recuperer le resultat de l'opération d'envoi de mail.
    /// </summary>
    [DataContract]
    public class AvisExpeditionMailRetourInterop
	{
        /// <summary>
        /// Liste des documents ayant bien été envoyés
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public Common.GuidNullableCollectionContainer ListeDocumentIdEnvoye { get; set; }


        /// <summary>
        /// Liste des anomalies survenues lors de l'envoi
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]      
        public Common.StringCollectionContainer2 ListeAnomalies { get; set; }


        /// <summary>
        /// Indique si l'envoi s'est bien passé
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]       
        public Boolean EstEnvoiMailValide { get; set; }

	}
}
