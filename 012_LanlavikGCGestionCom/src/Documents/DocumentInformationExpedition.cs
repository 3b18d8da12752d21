using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Spécifie les informations sur les expèds sur un document
    /// </summary>
    [DataContract]
    public class DocumentInformationExpedition
    {
        [DataMember]
        public Guid DocumentId { get; set; }
        /// <summary>
        /// Numéro de l'expédition
        /// </summary>
        [DataMember]
        public Int32 NrExpedition { get; set; }
        /// <summary>
        /// Date de l'expédition
        /// </summary>
        [DataMember]
        public DateTime DtExpedition { get; set; }
        /// <summary>
        /// Nombre de colis prévus pour l'expédition
        /// </summary>
        [DataMember]
        public Int32 NbColis { get; set; }
        /// <summary>
        /// Indique si le BE a été édité au moins une fois pour cette expédition
        /// </summary>
        [DataMember]
        public bool EditionExped { get; set; }
        /// <summary>
        /// Expédition multiple? Si oui, il faudra interdire de modifier les produits/quantités au niveau du bon de commande
        /// </summary>
        [DataMember]
        public bool MultiExpedition { get; set; }
        /// <summary>
        /// Remarques associées à la livraison (ex : Demande du client)
        /// </summary>
        [DataMember]
        public string RemarquesLivraison { get; set; }
        [DataMember]
        public string ConsignesPreparation { get; set; }

        /// <summary>
        /// Indique si l'expédition a été supprimée (donc on ne prendra pas en compte cette expéd)
        /// </summary>
        [DataMember]
        public bool EstSupprime { get; set; }

	}

    /// <summary>
    /// XML twin of DocumentInformationExpedition; all members are value types or strings, so
    /// mapping is one to one.
    /// </summary>
    public class DocumentInformationExpeditionInterop
    {
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Int32 NrExpedition { get; set; }

        [System.Xml.Serialization.XmlElement]
        public DateTime DtExpedition { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Int32 NbColis { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EditionExped { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool MultiExpedition { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string RemarquesLivraison { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string ConsignesPreparation { get; set; }

        [System.Xml.Serialization.XmlElement]
        public bool EstSupprime { get; set; }
    }
}
