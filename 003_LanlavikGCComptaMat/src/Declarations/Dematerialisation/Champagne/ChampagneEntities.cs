/*
 * Defines XML and data-contract shapes for movement data. MouvementsTemporaires carries four
 * optional decimal quantities, each gated by its own Specified flag. DRMOperation holds one coded
 * operation with a quantity, a comment and an optional replacement month and year. Replacement
 * holds a month, a year and a volume. Unlike the Bourgogne types, none of these declares an
 * XmlType namespace or an element Order.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne
{
    /// <summary>
    /// Classe permettant de gérer les mouvements pour l'exercice suivant
    /// </summary>
    [Serializable]
    [DataContract]
    public class MouvementsTemporaires
    {
        /// <summary>
        /// spécifié ou non
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool EmbouteillageSpecified { get; set; }

        /// <summary>
        /// Embouteillage
        /// </summary>
        [System.Xml.Serialization.XmlElement("embouteillage")]
        [DataMember]
        public decimal Embouteillage { get; set; }

        /// <summary>
        /// spécifié ou non
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool RelogementSpecified { get; set; }

        /// <summary>
        /// Relogement
        /// </summary>
        [System.Xml.Serialization.XmlElement("relogement")]
        [DataMember]
        public decimal Relogement { get; set; }

        /// <summary>
        /// spécifié ou non
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool TravailAFaconSpecified { get; set; }

        /// <summary>
        /// TravailAFacon
        /// </summary>
        [System.Xml.Serialization.XmlElement("travail-a-facon")]
        [DataMember]
        public decimal TravailAFacon { get; set; }

        /// <summary>
        /// spécifié ou non
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool DistillationAFaconSpecified { get; set; }

        /// <summary>
        /// DistillationAFacon
        /// </summary>
        [System.Xml.Serialization.XmlElement("distillation-a-facon")]
        [DataMember]
        public decimal DistillationAFacon { get; set; }
    }

    /// <summary>
    /// The four Ventilation amounts are XmlIgnore yet DataMember, so they pass through
    /// data-contract serialization but never reach the XML. Nothing in this class ties their sum to
    /// Quantite.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DRMOperation
    {
        [System.Xml.Serialization.XmlElement("code-operation")]
        [DataMember]
        public string CodeOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("quantite")]
        [DataMember]
        public decimal Quantite
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("commentaire")]
        [DataMember]
        public string Commentaire
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public decimal VentilationFrance
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public decimal VentilationUE
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public decimal VentilationHorsUE
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public decimal VentilationAutre
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable so that an absent month can be told apart from 0. It is written under the
        /// element name mois-replacement rather than under its property name.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "mois-replacement")]
        [DataMember]
        public int? MoisTaxation
        {
            get;
            set;
        }

        /// <summary>
        /// This is a computed flag whose setter does nothing. XmlSerializer writes "mois-replacement" only
        /// while MoisTaxation has a value, so null omits the element instead of writing an empty
        /// one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool MoisTaxationSpecified
        {
            get { return MoisTaxation.HasValue; }
            private set { }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "annee-replacement")]
        [DataMember]
        public int? AnneeTaxation
        {
            get;
            set;
        }

        /// <summary>
        /// Mirrors MoisTaxationSpecified for annee-replacement. Because the setter discards its
        /// value, a data-contract payload cannot turn the element on while AnneeTaxation is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool AnneeTaxationSpecified
        {
            get { return AnneeTaxation.HasValue; }
            private set { }
        }

    }

    /// <summary>
    /// Mois and Annee are strings mapped with DataType nonNegativeInteger, so this class holds them
    /// as text and does no numeric parsing itself. Volume is a decimal with no Specified partner
    /// and is always written, 0 included.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Replacement
    {
        [System.Xml.Serialization.XmlElement(ElementName = "mois", DataType = "nonNegativeInteger")]
        [DataMember]
        public string Mois
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement(ElementName = "annee", DataType = "nonNegativeInteger")]
        [DataMember]
        public string Annee
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("volume")]
        [DataMember]
        public decimal Volume
        {
            get;
            set;
        }
    }
}
