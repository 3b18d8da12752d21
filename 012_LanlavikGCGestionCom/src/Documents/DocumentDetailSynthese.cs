using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Spécifie les informations des synthèse ligne de document pour charger et sauvegarder les données des documents commerciaux
    /// </summary>
    [DataContract]
    public class DocumentDetailSynthese
    {
        /// <summary>
        /// Id du document parent
        /// </summary>
        [DataMember]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Id du détail du document
        /// </summary>
        [DataMember]
        public Guid DocumentDetailId { get; set; }

        /// <summary>
        /// Montant des droits
        /// </summary>
        [DataMember]
        public decimal MontantDroits { get; set; }

        /// <summary>
        /// Pourcentage de remise de la ligne de document
        /// </summary>
        [DataMember]
        public double PourcentageRemise { get; set; }

        /// <summary>
        /// Montant remise de la ligne de document hors taxe
        /// </summary>
        [DataMember]
        public decimal MontantRemiseHT { get; set; }

        /// <summary>
        /// Montant remise de la ligne de document + taxe
        /// </summary>
        [DataMember]
        public decimal MontantRemiseTTC { get; set; }

        /// <summary>
        /// Montant HT de la ligne de document
        /// </summary>
        [DataMember]
        public decimal MontantHT { get; set; }

        /// <summary>
        /// Montant TTC de la ligne de document
        /// </summary>
        [DataMember]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Code TVA de la ligne de document
        /// </summary>
        [DataMember]
        public string CodeTVA { get; set; }

        /// <summary>
        /// Montant marge de la ligne de document
        /// </summary>
        [DataMember]
        public decimal MontantMarge { get; set; }
    }

    /// <summary>
    /// XML twin of DocumentDetailSynthese; amounts stay decimal on both sides so no rounding is
    /// introduced when converting.
    /// </summary>
    public class DocumentDetailSyntheseInterop
    {
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid DocumentDetailId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantDroits { get; set; }

        /// <summary>
        /// Percentage kept as double, unlike the decimal amounts; compare it with a tolerance
        /// rather than for exact equality.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double PourcentageRemise { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantRemiseHT { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantRemiseTTC { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantHT { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantTTC { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string CodeTVA { get; set; }

        [System.Xml.Serialization.XmlElement]
        public decimal MontantMarge { get; set; }
    }
}
