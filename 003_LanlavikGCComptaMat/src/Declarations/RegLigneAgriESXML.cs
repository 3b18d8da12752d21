/*
 * Describes one line of the register held by RegAgriESXML. DataContractSerializer carries it
 * through its [DataMember] members, and XmlSerializer writes it as a single element whose values
 * are all attributes. AutreProduitId and Sens are [XmlIgnore], so they reach other services only
 * through the data contract, and XML readers see Sens only as the SensLib text.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class RegLigneAgriESXML : ILigneRegistre
    {
        #region Propriétés

        [DataMember]
        [XmlAttribute]
        public int Ordre { get; set; }

        [DataMember]
        [XmlAttribute]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// Guid values are written as their standard string form, and an unset Guid is still
        /// written, because XmlSerializer does not leave out these value types.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public Guid DocumentId { get; set; }

        [DataMember]
        [XmlAttribute]
        public string DocType { get; set; }

        [DataMember]
        [XmlAttribute]
        public string DocNumero { get; set; }

        [DataMember]
        [XmlAttribute]
        public string TypeMouvement { get; set; }

        [DataMember]
        [XmlAttribute]
        public Guid TiersId { get; set; }

        [DataMember]
        [XmlAttribute]
        public string OrigineDestination { get; set; }

        [DataMember]
        [XmlAttribute]
        public string TypeFamille { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Zone { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Produit { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Cepage { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Millesime { get; set; }

        /// <summary>
        /// The grape, must and wine quantities are decimals, while AutreProduitQuantite and both
        /// degrees are doubles, so totals across them need explicit conversions. Each of them is
        /// written even when zero.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public decimal RaisinsRouge { get; set; }

        [DataMember]
        [XmlAttribute]
        public decimal RaisinsBlanc { get; set; }

        [DataMember]
        [XmlAttribute]
        public decimal MoutsRouge { get; set; }

        [DataMember]
        [XmlAttribute]
        public decimal MoutsBlanc { get; set; }

        [DataMember]
        [XmlAttribute]
        public decimal VinBlanc { get; set; }

        [DataMember]
        [XmlAttribute]
        public decimal VinRouge { get; set; }

        [DataMember]
        [XmlAttribute]
        public string AutreProduitDesignation { get; set; }

        /// <summary>
        /// XmlSerializer cannot write a nullable enum as an attribute, so this member is kept out
        /// of the XML and only AutreProduitDesignation appears there. A line read back from XML has
        /// this id as null.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public ParametreCst.ProduitDerive? AutreProduitId { get; set; }

        [DataMember]
        [XmlAttribute]
        public double AutreProduitQuantite { get; set; }

        [DataMember]
        [XmlAttribute]
        public double DegreAcquis { get; set; }

        [DataMember]
        [XmlAttribute]
        public double DegreTotal { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Lot { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Cuve { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Observation { get; set; }

        /// <summary>
        /// Sens is not written to XML, and nothing in this class keeps SensLib in step with it, so
        /// whoever fills a line must set both.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public ParametreCst.MvtComptaMatSens Sens { get; set; }

        [DataMember]
        [XmlAttribute]
        public string SensLib { get; set; }
        #endregion
    }
}
