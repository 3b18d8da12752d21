/*
 * Serializable settings record. Besides a few booleans and two grouping values, it repeats one
 * four-property group per printable output: an Actif flag, an Nb count, a FormCode string and a
 * Grp flag. It also carries a list of UniteTransporteur entries that callers edit in place, and a
 * CompteurExpedition integer. Every property is a DataMember, so the whole record serializes as
 * one unit.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class ParamExped
    {
        /// <summary>
        /// The initializer runs only on normal construction. DataContractSerializer skips
        /// constructors and field initializers, so after deserialization the list is whatever the
        /// payload supplies through the private setter, and it stays null if the payload has no
        /// such member.
        /// </summary>
        private List<UniteTransporteur> _uniteTransporteur = new List<UniteTransporteur>();

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public bool OptiRemplissage { get; set; }

        [DataMember]
        public RegrpCondi RegrpCondi { get; set; }

        [DataMember]
        public RegrpEmballage RegrpEmballage { get; set; }

        /// <summary>
        /// BonTransp and ImpBonTranspGrp form a two-flag pair, outside the four-property pattern
        /// used by the groups below.
        /// </summary>
        [DataMember]
        public bool BonTransp { get; set; }

        [DataMember]
        public bool ImpBonTranspGrp { get; set; }

        #region Etiquette colis

        /// <summary>
        /// This group sets the pattern that the palette, article, PropCol, BordExp, PrepProd,
        /// PackLst, AvisExp and CMR groups repeat with the same suffixes. A maintainer adding a new
        /// output should add all four members so the groups stay uniform.
        /// </summary>
        [DataMember]
        public bool ImpEtiquColActif { get; set; }

        /// <summary>
        /// Nb is a plain int with no range check here, so zero or negative values are stored
        /// exactly as set, and the same holds for every other Nb property.
        /// </summary>
        [DataMember]
        public int ImpEtiquColNb { get; set; }

        [DataMember]
        public string ImpEtiquColFormCode { get; set; }

        [DataMember]
        public bool ImpEtiquColGrp { get; set; }

        #endregion Etiquette colis

        #region Etiquette palette

        [DataMember]
        public bool ImpEtiquPalActif { get; set; }

        [DataMember]
        public int ImpEtiquPalNb { get; set; }

        [DataMember]
        public string ImpEtiquPalFormCode { get; set; }

        [DataMember]
        public bool ImpEtiquPalGrp { get; set; }

        #endregion Etiquette palette

        #region Etiquette article

        [DataMember]
        public bool ImpEtiquArtActif { get; set; }

        [DataMember]
        public int ImpEtiquArtNb { get; set; }

        [DataMember]
        public string ImpEtiquArtFormCode { get; set; }

        [DataMember]
        public bool ImpEtiquArtGrp { get; set; }

        #endregion Etiquette article

        [DataMember]
        public bool ImpPropColActif { get; set; }

        [DataMember]
        public int ImpPropColNb { get; set; }

        [DataMember]
        public string ImpPropColFormCode { get; set; }

        [DataMember]
        public bool ImpPropColGrp { get; set; }

        [DataMember]
        public bool ImpBordExpActif { get; set; }

        [DataMember]
        public int ImpBordExpNb { get; set; }

        [DataMember]
        public string ImpBordExpFormCode { get; set; }

        [DataMember]
        public bool ImpBordExpGrp { get; set; }

        [DataMember]
        public bool ImpPrepProdActif { get; set; }

        [DataMember]
        public int ImpPrepProdNb { get; set; }

        [DataMember]
        public string ImpPrepProdFormCode { get; set; }

        [DataMember]
        public bool ImpPrepProdGrp { get; set; }

        [DataMember]
        public bool ImpPackLstActif { get; set; }

        [DataMember]
        public int ImpPackLstNb { get; set; }

        [DataMember]
        public string ImpPackLstFormCode { get; set; }

        [DataMember]
        public bool ImpPackLstGrp { get; set; }

        [DataMember]
        public bool ImpAvisExpActif { get; set; }

        [DataMember]
        public int ImpAvisExpNb { get; set; }

        [DataMember]
        public string ImpAvisExpFormCode { get; set; }

        [DataMember]
        public bool ImpAvisExpGrp { get; set; }

        [DataMember]
        public bool ImpCMRActif { get; set; }

        [DataMember]
        public int ImpCMRNb { get; set; }

        [DataMember]
        public string ImpCMRFormCode { get; set; }

        [DataMember]
        public bool ImpCMRGrp { get; set; }

        /// <summary>
        /// Callers can add, remove or clear entries but cannot replace the list from outside.
        /// Nothing in this class calls the private setter; the serializer can still use it to put
        /// in the deserialized list.
        /// </summary>
        [DataMember]
        public List<UniteTransporteur> UniteTransporteur
        {
            get { return _uniteTransporteur; }
            private set { _uniteTransporteur = value; }
        }

        /// <summary>
        /// A plain settable int that this class never changes, so any incrementing, and any
        /// overflow past int.MaxValue, is handled wherever it is set.
        /// </summary>
        [DataMember]
        public int CompteurExpedition { get; set; }
    }
}
