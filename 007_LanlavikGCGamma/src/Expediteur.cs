using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives à l'expéditeur.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Expediteur
    {
        /// <summary>
        /// Identité de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "TraderExciseNumber", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string IDExp { get; set; }
        /// <summary>
        /// Nom de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string NomExp { get; set; }
        /// <summary>
        /// Adresse de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string AdrExp { get; set; }
        /// <summary>
        /// Complément d’adresse de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string AdrExpCompl { get; set; }
        /// <summary>
        /// Code postal de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string CPExp { get; set; }
        /// <summary>
        /// Ville de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5)]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string VilleExp { get; set; }
        /// <summary>
        /// Pays de l’expéditeur
        /// </summary>
        [XmlElement(ElementName = "Pays", Order = 6)]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string PaysExp { get; set; }
    }
}
