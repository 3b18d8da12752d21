/*
 * Suspended-duty exits made without paying duties, written by XmlSerializer in Order sequence
 * whatever the declaration order. The sequence is definitive exits and their detail lines, family
 * consumption and tasting, temporary movements, internal movements, then other exits. Each decimal
 * has its own Specified flag, so unset amounts are left out; the two nested objects are omitted
 * when null and the detail list when empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// DroitsSuspendusSortiesSansPaiementDroits
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class DroitsSuspendusSortiesSansPaiementDroits
    {
        /// <summary>
        /// Autres sorties
        /// </summary>
        [XmlElement("autres-sorties", Order=6)]
        [DataMember]
        public decimal AutresSorties
        {
            get; set;
        }

        /// <summary>
        /// Specifié de AutresSorties
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool AutresSortiesSpecified
        {
            // Must be true for autres-sorties to be written; XmlSerializer also sets it when it
            // reads that element.
            get; set;
        }

        /// <summary>
        /// Consommation familiale et dégustation
        /// </summary>
        [XmlElement("consommation-familiale-degustation", Order=3)]
        [DataMember]
        public decimal ConsommationFamilialeDegustation
        {
            get; set;
        }

        /// <summary>
        /// Specifié de ConsommationFamilialeDegustation
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool ConsommationFamilialeDegustationSpecified
        {
            get; set;
        }

        /// <summary>
        /// Created at construction so SortiesDefinitivesDetail is never null on a new instance.
        /// DataContract deserialization runs no initializer and replaces the list through the
        /// private setter.
        /// </summary>
        private List<SortiesDefinitivesDetail> _sortiesDefinitivesDetail = new List<SortiesDefinitivesDetail>();

        /// <summary>
        /// Mouvements internes
        /// </summary>
        [XmlElement("mouvements-internes", Order=5)]
        [DataMember]
        public DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes MouvementsInternes
        {
            get; set;
        }

        /// <summary>
        /// Données détaillées de MouvementsTemporaires
        /// </summary>
        [XmlElement("mouvements-temporaires", Order=4)]
        [DataMember]
        public MouvementsTemporaires MouvementsTemporaires
        {
            get; set;
        }

        /// <summary>
        /// Sorties définitives
        /// </summary>
        [XmlElement("sorties-definitives", Order=1)]
        [DataMember]
        public decimal SortiesDefinitives
        {
            // Order 1, so this is the first element of the block although it is declared late.
            get; set;
        }

        /// <summary>
        /// Specifié de SortiesDefinitives
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool SortiesDefinitivesSpecified
        {
            get; set;
        }

        /// <summary>
        /// Données détaillées de SortiesDefinitivesDetail
        /// </summary>
        [DataMember]
        [XmlElement("sorties-definitives-detail", Order=2)]
        public List<SortiesDefinitivesDetail> SortiesDefinitivesDetail
        {
            // XmlElement without a wrapper, so each item becomes a sorties-definitives-detail
            // element right after sorties-definitives.
            get { return _sortiesDefinitivesDetail; }
            private set { _sortiesDefinitivesDetail = value; }
        }

    }
}
