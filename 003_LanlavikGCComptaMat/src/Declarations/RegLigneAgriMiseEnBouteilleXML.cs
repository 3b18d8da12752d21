/*
 * Describes one bottling line of a register, shaped like the other line types.
 * DataContractSerializer carries every property. XmlSerializer writes the line as a single element
 * whose values are all attributes, except Sens, which travels only in the data contract while XML
 * readers get the SensLib text.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class RegLigneAgriMiseEnBouteilleXML : ILigneRegistre
    {
        #region Propriétés

        [DataMember]
        [XmlAttribute]
        public int Ordre { get; set; }

        [DataMember]
        [XmlAttribute]
        public DateTime DateDeclaration { get; set; }

        /// <summary>
        /// Guids are written as their standard string form; an unset one is still written.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        [XmlAttribute]
        public string DocType { get; set; }

        [DataMember]
        [XmlAttribute]
        public string DocNumero { get; set; }

        [DataMember]
        [XmlAttribute]
        public string DocDAA { get; set; }

        [DataMember]
        [XmlAttribute]
        public string TypeMouvement { get; set; }

        [DataMember]
        [XmlAttribute]
        public string OrigineDestination { get; set; }

        [XmlAttribute]
        [DataMember]
        public Guid TiersId { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Produit { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Cepage { get; set; }

        [DataMember]
        [XmlAttribute]
        public string TypeFamille { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Zone { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Couleur { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Millesime { get; set; }

        [DataMember]
        [XmlAttribute]
        public double DegreAcquis { get; set; }

        [DataMember]
        [XmlAttribute]
        public double DegreTotal { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Cuve { get; set; }

        /// <summary>
        /// The volume and unit capacity are decimals while NombreBoutEmb is a double. Nothing here
        /// links the three, so code that derives one from the others must convert between the types
        /// itself. Zero values are still written as 0.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public decimal QteEnVolume {get;set;}

        [DataMember]
        [XmlAttribute]
        public double NombreBoutEmb { get; set; }
        
        [DataMember]
        [XmlAttribute]
        public decimal CapaciteUnitaire { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Lot { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Cuvee { get; set; }

        [DataMember]
        [XmlAttribute]
        public string Observation { get; set; }

        /// <summary>
        /// Kept out of XML. SensLib must be set alongside Sens, because no code here derives one
        /// from the other.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public ParametreCst.MvtComptaMatSens Sens { get; set; }
        
        [DataMember]
        [XmlAttribute]
        public string SensLib { get; set; }
        #endregion
    }
}
