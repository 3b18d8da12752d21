/*
 * Carries one inventory correction, a quantity plus free-text observations, for the Beaujolais
 * exchange XML. XmlSerializer writes the two elements in Order sequence, and the same members also
 * travel through DataContract serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Correction d'inventaire
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class CorrectionInventaire
    {
        /// <summary>
        /// Quantité corrigée par la JRF
        /// </summary>
        [XmlElement("quantite-correction", Order=1)]
        [DataMember]
        public decimal QuantiteCorrection
        {
            get; set;
        }

        /// <summary>
        /// Specifié de QuantiteCorrection
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool QuantiteCorrectionSpecified
        {
            // XmlSerializer writes quantite-correction only when this flag is true, and sets it
            // when it reads that element back.
            get; set;
        }

        /// <summary>
        /// Observations
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("observations", Order=2)]
        [DataMember]
        public string Observations
        {
            // A null value leaves the observations element out of the XML.
            get; set;
        }
    }
}
