/*
 * Annualised exits for the previous year and the current year, written in that Order.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Sorties annualisées
    /// </summary>
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class SortiesAnnualisees
    {
        /// <summary>
        /// Année précédente
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("annee-precedente", Order=1)]
        [DataMember]
        public decimal AnneePrecedente
        {
            get; set;
        }

        /// <summary>
        /// Specifié de AnneePrecedente
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool AnneePrecedenteSpecified
        {
            // Controls annee-precedente: false leaves the previous-year figure out of the XML.
            get; set;
        }

        /// <summary>
        /// Année courante
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("annee-courante", Order=2)]
        [DataMember]
        public decimal AnneeCourante
        {
            // Unlike the previous year, this has no Specified flag, so annee-courante is always
            // written, as 0 when never set.
            get; set;
        }
    }
}
