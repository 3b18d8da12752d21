/*
 * One replacement rule: month, year and volume, written in that Order.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Règle de replacement
    /// </summary>
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class Replacement
    {
        /// <summary>
        /// Mois
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mois", DataType="nonNegativeInteger", Order=1)]
        [DataMember]
        public string Mois
        {
            // Held as a string with the nonNegativeInteger schema type, so the text itself is
            // carried rather than converted from a number; a null month omits the element.
            get; set;
        }

        /// <summary>
        /// Année avec siècle
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("annee", DataType="nonNegativeInteger", Order=2)]
        [DataMember]
        public string Annee
        {
            get; set;
        }

        /// <summary>
        /// Volume de replacement
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume", Order=3)]
        [DataMember]
        public decimal Volume
        {
            // No Specified flag goes with it, so volume is always written.
            get; set;
        }
    }
}
