using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives au destinataire.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Destinataire
    {
        /// <summary>
        /// Identité membre du destinataire
        /// </summary>
        [XmlElement(ElementName = "Traderid", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string IDDest { get; set; }
        /// <summary>
        /// Nom du destinataire
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string NomDest { get; set; }
        /// <summary>
        /// Adresse du destinataire
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string AdrDest { get; set; }
        /// <summary>
        /// Complément d'adresse du destinataire
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string AdrDestCompl { get; set; }
        /// <summary>
        /// Code postal du destinataire
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string CPDest { get; set; }
        /// <summary>
        /// Ville du destinataire
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5)]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string VilleDest { get; set; }
        /// <summary>
        /// Pays du destinataire
        /// </summary>
        [XmlElement(ElementName = "Pays", Order = 6)]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string PaysDest { get; set; }
        /// <summary>
        /// N° Utilisateur du destinataire
        /// </summary>
        [XmlElement(ElementName = "UtNum", Order = 7)]
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public string NumUT { get; set; }
        /// <summary>
        /// Numéro EORI du destinataire
        /// </summary>
        [XmlElement(ElementName = "EoriNumber", Order = 8)]
        [System.Runtime.Serialization.DataMember(Order = 8)]
        public string NumEORI { get; set; }
    }
}
