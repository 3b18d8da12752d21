/*
 * Describes one register line for two serializers. DataContractSerializer carries every
 * [DataMember] property, including the nullable VinMoutLitre and Dose and the members DocumentId,
 * FourDestId and Sens that are kept out of XML. XmlSerializer writes the line as one element of
 * attributes and reaches VinMoutLitre and Dose through the string properties VinMoutLitreXml and
 * DoseXml, which the data contract does not carry.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class RegLigneAgriPratOenologiqueXML : ILigneRegistre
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
        public string TypeFamille { get; set; }

        /// <summary>
        /// Both ids are left out of the XML, so a line read back from XML has them as Guid.Empty.
        /// Only the supplier's name, tax number and document text are written.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Guid DocumentId { get; set; }

        [XmlIgnore]
        [DataMember]
        public Guid FourDestId { get; set; }

        [XmlAttribute]
        [DataMember]
        public string FourDestRaisonSociale { get; set; }

        [XmlAttribute]
        [DataMember]
        public string FourNifTvaAutre { get; set; }

        [XmlAttribute]
        [DataMember]
        public string FourDocument { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Lot { get; set; }

        [XmlAttribute]
        [DataMember]
        public double QteEntree { get; set; }

        [XmlAttribute]
        [DataMember]
        public double QteSortie { get; set; }

        [XmlAttribute]
        [DataMember]
        public string QteUnite { get; set; }

        [XmlAttribute]
        [DataMember]
        public string VinMoutDesignation { get; set; }

        [XmlAttribute]
        [DataMember]
        public string VinMoutCuve { get; set; }

        /// <summary>
        /// XmlSerializer rejects attributes of nullable type when it builds its serializer for this
        /// class, so these two members are written through the string attributes that follow them,
        /// which are left out when the value is null.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public decimal? VinMoutLitre { get; set; }

        /// <summary>
        /// This property has no [DataMember], so only XmlSerializer uses it.
        /// </summary>
        [XmlAttribute("VinMoutLitre")]
        public string VinMoutLitreXml
        {
            // Returning null makes XmlSerializer leave the attribute out. Otherwise XmlConvert
            // writes the invariant form, so 1250.5m becomes "1250.5" whatever the thread culture.
            get { return VinMoutLitre.HasValue ? XmlConvert.ToString(VinMoutLitre.Value) : null; }
            // A missing or empty attribute gives null. Any other text must be in XmlConvert's
            // invariant form, so "12,5" throws a FormatException instead of being read as 12.5.
            set { VinMoutLitre = string.IsNullOrEmpty(value) ? (decimal?)null : XmlConvert.ToDecimal(value); }
        }

        [XmlIgnore]
        [DataMember]
        public double? Dose { get; set; }

        [XmlAttribute("Dose")]
        public string DoseXml
        {
            get { return Dose.HasValue ? XmlConvert.ToString(Dose.Value) : null; }
            set { Dose = string.IsNullOrEmpty(value) ? (double?)null : XmlConvert.ToDouble(value); }
        }

        [XmlAttribute]
        [DataMember]
        public string Observation { get; set; }

        /// <summary>
        /// Only the data contract carries Sens, and no code here fills SensLib from it, so both
        /// must be set.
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
