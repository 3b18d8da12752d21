using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop
{
    /// <summary>
    /// Classe d'entité pour une adresse ajouté dans les immeubles et contacts de Presta
    /// </summary>
    [XmlType(TypeName = "address"), DataContractAttribute()]
    public class AdressePrestashop
    {
        /// <summary>
        /// Code postal du client
        /// </summary>
        [XmlElement(ElementName = "postcode"), DataMemberAttribute()]
        public string CodePostal { get; set; }

        /// <summary>
        /// Commune du client
        /// </summary>
        [XmlElement(ElementName = "city"), DataMemberAttribute()]
        public string Commune { get; set; }

        /// <summary>
        /// Deuxième ligne du complément d'Adresse
        /// </summary>
        [XmlElement(ElementName = "address2"), DataMemberAttribute()]
        public string Complement { get; set; }        
        
        /// <summary>
        /// Identifiant de l'adresse
        /// </summary>
        [XmlElement(ElementName = "id"), DataMemberAttribute()]
        public string Id { get; set; }

        /// <summary>
        /// Identifiant du client
        /// </summary>
        [XmlElement(ElementName = "id_customer"), DataMemberAttribute()]
        public string IdClient { get; set; }

        /// <summary>
        /// Identifiant du Pays du client
        /// </summary>
        [XmlElement(ElementName = "id_country"), DataMemberAttribute()]
        public string IdPays { get; set; }

        /// <summary>
        /// Adresse première ligne du client
        /// </summary>
        [XmlElement(ElementName = "address1"), DataMemberAttribute()]
        public string Libelle { get; set; }

        /// <summary>
        /// Telephone fixe du client
        /// </summary>
        [XmlElement(ElementName = "phone"), DataMemberAttribute()]
        public string TelephoneFixe { get; set; }

        /// <summary>
        /// Telephone portable du client
        /// </summary>
        [XmlElement(ElementName = "phone_mobile"), DataMemberAttribute()]
        public string TelephonePortable { get; set; }

        /// <summary>
        /// Nom du client
        /// </summary>
        [XmlElement(ElementName = "lastname"), DataMemberAttribute()]
        public string Nom { get; set; }
        /// <summary>
        /// Prenom du client
        /// </summary>
        [XmlElement(ElementName = "firstname"), DataMemberAttribute()]
        public string Prenom { get; set; }
    }

    /// <summary>
    /// Entité de prestashop pour l'objet des erreurs en XML
    /// </summary>
    [XmlRootAttribute(ElementName = "prestashop", Namespace = "", IsNullable = false)]
    public class ErreursPrestashop
    {
        /// <summary>
        /// Liste des erreurs de Prestashop
        /// </summary>
        [XmlArray(ElementName = "errors")]
        public List<ErreurPrestashop> Erreurs
        {
            // XmlSerializer reads the items under the "errors" element into the list returned by
            // this getter. The list must therefore exist before deserialization.
            get { return _erreurs; }
            // Private, so code outside the class cannot replace or null the error list.
            private set { _erreurs = value; }
        }
        /// <summary>
        /// XmlSerializer calls the parameterless constructor, so this initializer runs before
        /// parsing. A response with an empty or missing "errors" element leaves an empty list
        /// rather than null.
        /// </summary>
        private List<ErreurPrestashop> _erreurs = new List<ErreurPrestashop>();
    }

    /// <summary>
    /// Entite pour les filtres de receptions PRESTASHOP 
    /// </summary>
    public class FiltreReceptionPrestashop
    {
        /// <summary>
        /// Rang de la pile de depart des validation a faire sur les commandes 
        /// </summary>
        public int RangPileDebut { get; set; }

        /// <summary>
        /// Nombre de donnees Maximum
        /// </summary>
        public int NbDonneesMax { get; set; }
    }

    /// <summary>
    /// Prestashop entity class, for products pictures
    /// </summary>
    [XmlType, DataContractAttribute()]
    public class ImagePrestashop
    {
        /// <summary>
        /// Picture file id
        /// </summary>
        [XmlElement(ElementName = "id"), DataMemberAttribute()]
        public string Id { get; set; }
    }
}
