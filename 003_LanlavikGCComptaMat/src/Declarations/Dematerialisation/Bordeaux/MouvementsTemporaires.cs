/*
 * Temporary movement quantities for bottling, rehousing, contract work and contract distillation,
 * in that Order. Each decimal is written only when its paired Specified flag is true, so a caller
 * must set both the amount and the flag.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Mouvements temporaires
    /// </summary>
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class MouvementsTemporaires
    {
        /// <summary>
        /// Embouteillage
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("embouteillage", Order=1)]
        [DataMember]
        public decimal Embouteillage
        {
            // Setting 12.5 here while EmbouteillageSpecified stays false writes no embouteillage
            // element at all.
            get; set;
        }

        /// <summary>
        /// Specifié de Embouteillage
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool EmbouteillageSpecified
        {
            // XmlSerializer checks this flag before writing embouteillage and sets it when reading
            // the element back. It is also a DataMember, so the flag survives DataContract round
            // trips.
            get; set;
        }

        /// <summary>
        /// Relogement
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("relogement", Order=2)]
        [DataMember]
        public decimal Relogement
        {
            get; set;
        }

        /// <summary>
        /// Specifié de Relogement
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool RelogementSpecified
        {
            get; set;
        }

        /// <summary>
        /// Travail à façon
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("travail-a-facon", Order=3)]
        [DataMember]
        public decimal TravailAFacon
        {
            get; set;
        }

        /// <summary>
        /// Specifié de TravailAFacon
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool TravailAFaconSpecified
        {
            get; set;
        }

        /// <summary>
        /// Distillation à façon
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("distillation-a-facon", Order=4)]
        [DataMember]
        public decimal DistillationAFacon
        {
            // The same pairing applies: distillation-a-facon appears only when
            // DistillationAFaconSpecified is true, and a value of 0 is then written as 0.
            get; set;
        }

        /// <summary>
        /// Specifié de DistillationAFacon
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool DistillationAFaconSpecified
        {
            get; set;
        }
    }
}
