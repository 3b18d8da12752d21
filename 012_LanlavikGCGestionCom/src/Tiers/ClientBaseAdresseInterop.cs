using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités d'adresse interop de clients
    /// </summary>
    [DataContract]
    public class ClientBaseAdresseInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Titre { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Nom { get; set; }

        /// <summary>
        /// Prenom
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Prenom { get; set; }

        /// <summary>
        /// Libelle de L'adresse
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Libelle { get; set; }

        /// <summary>
        /// Mise à jour du Code Post
        /// </summary>
        [DataMember]
        [XmlElement]
        public string CodePostal { get; set; }

        /// <summary>
        /// Mise à jour de la ville
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Ville { get; set; }

        /// <summary>
        /// Mise à jour du pays
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Pays { get; set; }

        /// <summary>
        /// Telephone de l'interLocuteur
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Telephone1 { get; set; }

        /// <summary>
        /// Telephone
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Telephone2 { get; set; }

        /// <summary>
        /// Telephone
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Telephone3 { get; set; }

        /// <summary>
        /// Fax 1
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Fax1 { get; set; }

        /// <summary>
        /// Fax 2
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Fax2 { get; set; }

        /// <summary>
        /// EMail
        /// </summary>
        [DataMember]
        [XmlElement]
        public string EMail { get; set; }
    }
}
