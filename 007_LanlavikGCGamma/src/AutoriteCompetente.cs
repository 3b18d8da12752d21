using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données décrivant l'autorité compétente à l'intérieur du groupe des informations relatives dans le cadre du formulaire VAT 1068
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class AutoriteCompetente
    {
        /// <summary>
        /// Nom du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "NomBur", Order = 0)]
        [System.Runtime.Serialization.DataMember(Name = "NomBur", Order = 0)]
        public string NomBur { get; set; }
        /// <summary>
        /// Adresse du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "StreetNamebur", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string AdrBur { get; set; }
        /// <summary>
        /// Complément d'adresse du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "StreetNumberbur", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string AdrBurCompl { get; set; }
        /// <summary>
        /// Code postal du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "Postcodebur", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string CPBur { get; set; }
        /// <summary>
        /// Ville du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "Citybur", Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string VilleBur { get; set; }
        /// <summary>
        /// Pays du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "Paysbur", Order = 5)]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string PaysBur { get; set; }
        /// <summary>
        /// Code du bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "Codebur", Order = 6)]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string CodeBur { get; set; }
    }
}
