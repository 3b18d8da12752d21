/*
 * Holds one register's header, opening stocks and lines. Under XmlSerializer the date and both
 * opening stocks are attributes of the RegistreDouaneProduitFini root, while EnTete, NumeroVersion
 * and the Lignes list are child elements. DataContractSerializer carries only the [DataMember]
 * members.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("RegistreDouaneProduitFini", IsNullable = false)]
    [DataContract]
    public class RegDouProduitFiniXML : IRegistre<RegLigneDouProdFiniXML>
    {
        #region Propriétés

        [XmlAttribute]
        [DataMember]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// StockLitreIni is a double and StockVolAlcoolIni a decimal, so arithmetic that mixes them
        /// needs an explicit cast.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double StockLitreIni { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal StockVolAlcoolIni { get; set; }

        [DataMember]
        public RegEnTeteXML EnTete { get; set; }

        [DataMember]
        public string NumeroVersion { get; set; }

        [DataMember]
        [XmlArray("Lignes")]
        public List<RegLigneDouProdFiniXML> LigneDeclaration { get; set; }

        #endregion
    }
}
