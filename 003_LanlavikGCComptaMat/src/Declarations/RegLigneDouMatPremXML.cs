/*
 * Describes one line of the register held by RegDouMatierePremiereXML. DataContractSerializer
 * carries every property. XmlSerializer writes the line as one element of attributes, except
 * ProduitDerive, FourDestId and Sens. In the XML the supplier appears only as the FournisseurNom
 * and FourNifTvaAutre text.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class RegLigneDouMatPremXML : ILigneRegistre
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

        [XmlAttribute]
        [DataMember]
        public string ProduitDeriveId { get; set; }

        /// <summary>
        /// Nothing here ties this enum to ProduitDeriveId, and after an XML read it holds its
        /// default value, so code that needs it must set it from other data.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public ParametreCst.ProduitDerive ProduitDerive { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Couleur { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Cepage { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Destination { get; set; }

        /// <summary>
        /// Left out of XML, so a line read from XML has FourDestId as Guid.Empty and only the name
        /// and tax number identify the supplier.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Guid FourDestId { get; set; }

        [XmlAttribute]
        [DataMember]
        public string FournisseurNom { get; set; }

        [XmlAttribute]
        [DataMember]
        public string FourNifTvaAutre { get; set; }

        [XmlAttribute]
        [DataMember]
        public string DocType { get; set; }

        [XmlAttribute]
        [DataMember]
        public string DocNumero { get; set; }

        [XmlAttribute]
        [DataMember]
        public double Degre { get; set; }

        [XmlAttribute]
        [DataMember]
        public string SensLib { get; set; }
        
        /// <summary>
        /// SensLib is the only trace of Sens in the XML; both must be set together, because no code
        /// here links them.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public ParametreCst.MvtComptaMatSens Sens { get; set; }
        
        /// <summary>
        /// Raisin quantities are doubles and must quantities decimals, in entries, exits and stock
        /// alike, so no single numeric type covers a whole line. Zero values are still written as
        /// 0.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double EntreeRaisin { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal EntreeMout { get; set; }

        [XmlAttribute]
        [DataMember]
        public double SortieRaisin { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal SortieMout { get; set; }

        [XmlAttribute]
        [DataMember]
        public double StockRaisin { get; set; }

        [XmlAttribute]
        [DataMember]
        public decimal StockLitreMout { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Cuve { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Observation { get; set; }

        #endregion
    }
}
