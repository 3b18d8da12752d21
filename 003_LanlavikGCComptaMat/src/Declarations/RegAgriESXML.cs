/*
 * Holds one register with its header, opening stock figures and lines, shaped for two serializers.
 * DataContractSerializer carries the [DataMember] members. XmlSerializer writes a RegistreAgriES
 * root in which every property, the opening stocks included, is a child element, since none is
 * marked [XmlAttribute].
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    [XmlRoot("RegistreAgriES", IsNullable = false)]
    public class RegAgriESXML : IRegistre<RegLigneAgriESXML>
    {
        #region Propriétés

        [DataMember]
        public DateTime DateDeclaration { get; set; }

        [DataMember]
        public string NumeroVersion { get; set; }

        [DataMember]
        public decimal RaisinBlancIni { get; set; }

        [DataMember]
        public decimal RaisinRougeIni { get; set; }

        [DataMember]
        public decimal MoutBlancIni { get; set; }

        [DataMember]
        public decimal MouRougeIni { get; set; }

        [DataMember]
        public decimal VinRougeIni { get; set; }

        [DataMember]
        public decimal VinBlancIni { get; set; }

        [DataMember]
        public decimal AutreProduitIni { get; set; }

        /// <summary>
        /// XmlSerializer nests the lines under a Lignes element and names each item after its type,
        /// RegLigneAgriESXML; a null list writes no Lignes element at all.
        /// </summary>
        [DataMember]
        [XmlArray("Lignes")]
        public List<RegLigneAgriESXML> LigneDeclaration { get; set; }

        [DataMember]
        public RegEnTeteXML EnTete { get; set; }

        #endregion
    }
}
