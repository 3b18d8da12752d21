/*
 * Holds the general settings of a point-of-sale setup for one site. It groups five lists of
 * related entities (cash categories, site/société pairs, code compositions, payment modes,
 * preferred products) plus one list of barcode descriptions. Alongside these sit the catalogue
 * display options, the pricing category, the barcode flags, the print form codes, the copy counts
 * and a maximum amount. Every list is created empty and has a private setter. Callers therefore
 * always edit the existing list in place, and only the class or its serializer can replace it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract]
    public class ParamGenCaisse: IInutilisableEntite
    {
        /// <summary>
        /// Same pattern for each list below: an empty list from construction, and a public getter
        /// over a private setter.
        /// </summary>
        private List<TPVCategorieMvtEspece> _listeCategorieMvtEspece = new List<TPVCategorieMvtEspece>();

        [DataMember]
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspece
        {
            get { return _listeCategorieMvtEspece; }
            private set { _listeCategorieMvtEspece = value; }
        }

        private List<SiteSocie> _parametresSitesSocietes = new List<SiteSocie>();

        [DataMember]
        public List<SiteSocie> ParametresSitesSocietes
        {
            get { return _parametresSitesSocietes; }
            private set { _parametresSitesSocietes = value; }
        }

        private List<TPVCompositionCode> _tPVCompositionsCodes = new List<TPVCompositionCode>();

        [DataMember]
        public List<TPVCompositionCode> TPVCompositionsCodes
        {
            get { return _tPVCompositionsCodes; }
            private set { _tPVCompositionsCodes = value; }
        }

        /// <summary>
        /// Full ModeReglement objects, each with its own CptBqSocie list; ModeReglementEspece
        /// further down is only a string.
        /// </summary>
        private List<ModeReglement> _modesReglements = new List<ModeReglement>();

        [DataMember]
        public List<ModeReglement> ModesReglements
        {
            get { return _modesReglements; }
            private set { _modesReglements = value; }
        }

        private List<ProduitPreferentiel> _produitsPreferentiels = new List<ProduitPreferentiel>();

        [DataMember]
        public List<ProduitPreferentiel> ProduitsPreferentiels
        {
            get { return _produitsPreferentiels; }
            private set { _produitsPreferentiels = value; }

        }

        /// <summary>
        /// Both Id and SiteId carry the Key attribute, so code that matches these settings by key
        /// sees two members, not one.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [Key]
        [DataMember]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Inutilisable, declared further down with the other scalars, is an ordinary settable flag
        /// like this one.
        /// </summary>
        [DataMember]
        public bool AffecterActComSurTicket { get; set; }

        [DataMember]
        public ModeAffichageArticleRapideEnum ArticleRapideModeAffichage { get; set; }

        [DataMember]
        public string ArticleRapideTypeCaracBase { get; set; }

        [DataMember]
        public bool CatalogueAfficherImage { get; set; }

        [DataMember]
        public string CatalogueOngletParDefaut { get; set; }

        [DataMember]
        public bool CatalogueRegrouperResultatParCategorie { get; set; }

        [DataMember]
        public ModeTriCatalogueTPVEnum CatalogueTriParDefaut { get; set; }

        [DataMember]
        public string CategTarifaireCode { get; set; }

        /// <summary>
        /// Nullable, so the settings can name no default client; CommentaireId below follows the
        /// same rule.
        /// </summary>
        [DataMember]
        public Guid? ClientPassageId { get; set; }

        [DataMember]
        public Guid? CommentaireId { get; set; }

        /// <summary>
        /// The three barcode flags are independent booleans; nothing here stops the sub-options
        /// from being set while EstCodeBarreUtilise is false.
        /// </summary>
        [DataMember]
        public bool EstCodeBarreInfoMultPrendreEnCompteZerosPrec { get; set; }

        [DataMember]
        public bool EstCodeBarreInfoMultUtilise { get; set; }

        [DataMember]
        public bool EstCodeBarreUtilise { get; set; }

        /// <summary>
        /// Two form codes for tickets and two for invoices; each pair has a plain variant and a
        /// Balance variant, all free strings.
        /// </summary>
        [DataMember]
        public string FormeImpressionCode { get; set; }

        [DataMember]
        public string FormeImpressionCodeBalance { get; set; }

        [DataMember]
        public string FormeImpressionFactCode { get; set; }

        [DataMember]
        public string FormeImpressionFactCodeBalance { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }

        [DataMember]
        public DocumentCst.ModeComptabilisationEnum ModeComptabilisation { get; set; }

        /// <summary>
        /// A string, separate from the ModesReglements list; nothing in this class checks that it
        /// names one of those modes.
        /// </summary>
        [DataMember]
        public string ModeReglementEspece { get; set; }

        /// <summary>
        /// Declared double, whereas the amounts in payment and refund records are decimal, so
        /// comparing against those amounts needs a conversion.
        /// </summary>
        [DataMember]
        public double MontantMax { get; set; }

        /// <summary>
        /// Ticket and invoice copy counts are plain ints with no range check here; zero or negative
        /// values are accepted as set.
        /// </summary>
        [DataMember]
        public int NbExemplaire { get; set; }

        [DataMember]
        public int NbExemplaireFact { get; set; }

        /// <summary>
        /// Nullable, so "no mandatory stop type" is a distinct state, unlike TypeCategTarifaire
        /// below, which always has a value.
        /// </summary>
        [DataMember]
        public TPVCst.TypeArretObligatoireEnum? TypeArretObligatoire { get; set; }

        [DataMember]
        public TPVCst.TypeCategTarifaireEnum TypeCategTarifaire { get; set; }

        private List<CodeBarreInfoMultDescription> _codesBarresInfoMultDescriptions = new List<CodeBarreInfoMultDescription>();

        [DataMember]
        public List<CodeBarreInfoMultDescription> CodesBarresInfoMultDescriptions
        {
            get { return _codesBarresInfoMultDescriptions; }
            private set { _codesBarresInfoMultDescriptions = value; }
        }
    }
}
