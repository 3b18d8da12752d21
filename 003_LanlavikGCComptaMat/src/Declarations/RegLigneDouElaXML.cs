/*
 * Describes one line of the register held by RegDouElaborationXML. DataContractSerializer carries
 * every property. XmlSerializer writes the line as one element of attributes, except the enums
 * ProduitDerive and Sens, which XML readers see only through the strings ProduitDeriveId and
 * SensLib.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class RegLigneDouElaXML : ILigneRegistre
    {

        #region Propriétés

        [XmlAttribute]
        [DataMember]
        public int Ordre { get; set; }

        [XmlAttribute]
        [DataMember]
        public DateTime DateDeclaration { get; set; }

        [XmlAttribute]
        [DataMember]
        public string TypeMouvement { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Produit { get; set; }

        /// <summary>
        /// Nothing in this class ties ProduitDeriveId to ProduitDerive, so code that fills a line
        /// sets both. After an XML read, the enum holds its default value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public string ProduitDeriveId { get; set; }

        [XmlIgnore]
        [DataMember]
        public ParametreCst.ProduitDerive ProduitDerive { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Couleur { get; set; }

        [XmlAttribute]
        [DataMember]
        public double Degre { get; set; }

        [DataMember]
        [XmlAttribute]
        public string SensLib { get; set; }
        
        [DataMember]
        [XmlIgnore]
        public ParametreCst.MvtComptaMatSens Sens { get; set; }
        
        /// <summary>
        /// Raisin, alcohol-volume and by-product figures are doubles while the litre figures are
        /// decimals, so a running stock computed across them needs explicit conversions. All of
        /// them are written even when zero.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double EntreeRaisin { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal EntreeMout { get; set; }

        [XmlAttribute]
        [DataMember]
        public double EntreeVolAlcool { get; set; }

        [XmlAttribute]
        [DataMember]
        public double SortieSousProd { get; set; }

        [XmlAttribute]
        [DataMember]
        public double SortieVolAlcool { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal SortieLitre { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal StockLitre { get; set; }

        [XmlAttribute]
        [DataMember]
        public double StockVolAlcool { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Observation { get; set; }

        #endregion
    }
}
