using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de clients interop
    /// </summary>
    [DataContract]
    public class ClientBaseInterop
    {
        /// <summary>
        /// Identifiant du client
        /// </summary>
        [Key]
        [DataMember]
        [XmlElement]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Code du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Code { get; set; }

        /// <summary>
        /// Raison Sociale
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Nom { get; set; }

        /// <summary>
        /// Adresse Email
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Email { get; set; }

        /// <summary>
        /// Le client est parmi les inutilisables O/N
        /// </summary>
        [DataMember]
        [XmlElement]
        public bool EstInutilisable { get; set; }

        /// <summary>
        /// Le client est parmi les visibles O/N
        /// </summary>
        [DataMember]
        [XmlElement]
        public bool EstVisible { get; set; }

        /// <summary>
        /// Id de la famille tiers
        /// </summary>
        [DataMember]
        [XmlElement]
        public Guid FamTiersId { get; set; }

        /// <summary>
        /// Données de facturation du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseFacturationInterop Facturation { get; set; }

        /// <summary>
        /// Adresse de facturation du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseAdresseInterop AdresseFacturation { get; set; }

        /// <summary>
        /// Adresse de livraison du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseAdresseInterop AdresseLivraison { get; set; }

        /// <summary>
        /// Données de livraison du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseLivraisonInterop Livraison { get; set; }

        /// <summary>
        /// Zone libre du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseZoneLibreInterop ZoneLibre { get; set; }

        /// <summary>
        /// EDI du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseEDIInterop EDI { get; set; }

        /// <summary>
        /// Données diverses du client
        /// </summary>
        [DataMember]
        [XmlElement]
        public ClientBaseDiversInterop Divers { get; set; }
    }
}
