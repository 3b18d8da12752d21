using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupes des données concernant le remboursement de la TVA à l'État membre de destination
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class FormalitesEtatMembre
    {
        /// <summary>
        /// Numéro du remboursement récapitulatif attribué par l'État membre de destination
        /// </summary>
        [XmlElement(ElementName = "NumDecl", Order = 0)]
        [System.Runtime.Serialization.DataMember(Name = "NumDecl", Order = 0)]
        public string NumDecl { get; set; }
        /// <summary>
        /// Date de la décision de remboursement au format AAAA-MM-JJ
        /// </summary>
        [XmlElement(ElementName = "DateDecl", Order = 1)]
        [System.Runtime.Serialization.DataMember(Name = "DateDecl", Order = 1)]
        public string DateDecl { get; set; }
        /// <summary>
        /// Indicatif de remboursement de la TVA (valeur 1 ou 0)
        /// </summary>
        [XmlElement(ElementName = "IndRemb", Order = 2)]
        [System.Runtime.Serialization.DataMember(Name = "IndRemb", Order = 2, IsRequired = true)]
        public int IndRemb { get; set; }
    }
}
