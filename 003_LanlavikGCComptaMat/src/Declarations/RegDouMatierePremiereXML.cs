/*
 * Holds one register's header, opening stocks and lines. Under XmlSerializer the date and both
 * opening stocks become attributes of the RegistreDouaneMatierePrem root, while EnTete,
 * NumeroVersion and the lines under Lignes are child elements. DataContractSerializer sees only
 * the [DataMember] members.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("RegistreDouaneMatierePrem", IsNullable = false)]
    [DataContract]
    public class RegDouMatierePremiereXML : IRegistre<RegLigneDouMatPremXML>
    {
        #region Propriétés

        [XmlAttribute]
        [DataMember]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// These numbers are not nullable and have no opt-out, so a zero stock is still written as
        /// 0 rather than left out.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double StockRaisinIni { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal StockLitreMoutIni { get; set; }

        [DataMember]
        public RegEnTeteXML EnTete { get; set; }

        [DataMember]
        public string NumeroVersion { get; set; }

        [DataMember]
        [XmlArray("Lignes")]
        public List<RegLigneDouMatPremXML> LigneDeclaration { get; set; }

        #endregion
    }
}
