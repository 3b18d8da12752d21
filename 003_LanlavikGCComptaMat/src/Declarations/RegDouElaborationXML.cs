/*
 * Holds one register with its header, opening stock and lines for two serializers. XmlSerializer
 * writes a RegistreDouaneElaboration root where every property is a child element, because none is
 * marked [XmlAttribute], and the lines go under a Lignes element.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("RegistreDouaneElaboration", IsNullable = false)]
    [DataContract]
    public class RegDouElaborationXML : IRegistre<RegLigneDouElaXML>
    {
        #region Propriétés

        [DataMember]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// The opening litres are a double while StockVolAlcoolIni is a decimal, so arithmetic that
        /// mixes the two needs an explicit conversion.
        /// </summary>
        [DataMember]
        public double StockLitreIni { get; set; }

        [DataMember]
        public decimal StockVolAlcoolIni { get; set; }

        [DataMember]
        public RegEnTeteXML EnTete { get; set; }

        [DataMember]
        public string NumeroVersion { get; set; }

        [DataMember]
        [XmlArray("Lignes")]
        public List<RegLigneDouElaXML> LigneDeclaration { get; set; }

        #endregion
    }
}
