/*
 * Month and year of a declaration period, written as mois then annee.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Période
    /// </summary>
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class Periode
    {
        /// <summary>
        /// Mois
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mois", Order=1)]
        [DataMember]
        public int Mois
        {
            // An int with no Specified flag, so mois is always written, as 0 when unset; nothing
            // here limits it to 1 to 12.
            get; set;
        }

        /// <summary>
        /// Annee
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("annee", Order=2)]
        [DataMember]
        public int Annee
        {
            get; set;
        }
    }
}
