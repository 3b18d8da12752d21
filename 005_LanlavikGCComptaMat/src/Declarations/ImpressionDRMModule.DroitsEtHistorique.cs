/*
 * Supplies the DRM printing module with the rights, visibilities and button labels its view binds
 * to. It also looks up the tax entity, billing company and accounting exercise behind the edited
 * declaration. Most members are computed getters, and their DependOn attributes name the
 * properties whose change must re-evaluate them: the edited DRM, the edition type, the history
 * count and the selected history entry (EditeLeId). Country checks read the application context
 * for France or Spain, and several rights switch on it. ExoComptaNegociant reads EntrFisc and
 * EntrepriseFacturante, and each of those queries a service again on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Controls;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
    {
        #region Rights

        /// <summary>
        /// Affichage des elements réservés à l'espagne
        /// </summary>
        public static Visibility VisibiliteEspagne
        {
            // Spain shows these elements, and every other country collapses them.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Affichage des actions "Éditer" et "Export VEK", en fonction du pays
        /// </summary>
        public static Visibility VisibiliteActionModifierFormesImpression
        {
            // The reverse of VisibiliteEspagne: collapsed for Spain, visible everywhere else.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// Affichage / Lancement de la DAI réservé au premier mois de campagne pour la France.
        /// </summary>
        [DependOn("DRMEdite.MoisDeclaration")]
        [DependOn("DRMEdite.EntrFiscId")]
        public RightType DAIRightType
        {
            get
            {
                // A null DRM, or a declaration month whose year is before 1900 (an unset DateTime
                // has year 1), counts as no declaration and hides the DAI.
                if (this.DRMEdite == null || this.DRMEdite.MoisDeclaration.Year < 1900)
                {
                    // Pas de DRM sélectionnnée.
                    return RightType.Hidden;
                }
                // Outside France the method falls through to the final Hidden.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
                {
                    // Because && binds tighter than ||, the DAI needs either both the shipments
                    // and stocks modules active, or the autonomous cellar register module on its
                    // own.
                    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleExpeditionsActif && UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleStocksActif ||
                        UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        DateTime debut, fin;
                        // Computes the campaign period that contains the declaration month from
                        // the tax entity's periodicity, the negotiator exercise and the campaign
                        // start month. Only the start returned in debut is used below.
                        DRMRules.PeriodeCampagne(this.EntrFisc.PeriodiciteCampagne, this.DRMEdite.MoisDeclaration, this.ExoComptaNegociant, this.EntrFisc.MoisDebutCampagne, out debut, out fin);
                        // Only months are compared, not years. With a campaign starting in August,
                        // a declaration for August passes true to VisibilityToRightType and one
                        // for September passes false.
                        return RightTypeHelper.VisibilityToRightType(this.DRMEdite.MoisDeclaration.Month == debut.Month);
                    }
                }

                // Reached for every country other than France, and in France when none of the
                // required modules is active.
                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Le droit du bouton d'impression du Registre Espagne (ES)
        /// </summary>
        public static RightType RegistreESRightType
        {
            // Fixed at Edit with no condition, so the comparison with Hidden in
            // HistoEditListeDAADSARightType always passes.
            get { return RightType.Edit; }
        }

        /// <summary>
        /// Le droit du bouton d'impression de la liste des DAADSA.
        /// </summary>
        public static RightType ListeDAADSARightType
        {
            // Fixed at Edit with no condition, whatever the country or selection.
            get { return RightType.Edit; }
        }

        /// <summary>
        /// Affichage / Lancement de la mise à jour de l'annualisation automatique. (Attention, la procédure automatique pour l'espagne n'existe plus)
        /// </summary>
        public static RightType MajAnnualisationRightType
        {
            // Depends only on the country: France passes true to VisibilityToRightType, and any
            // other country passes false.
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance); }
        }

        #endregion // Rights

        #region Impression DRM stockée

        [DependOn("TypeEdition")]
        public Boolean SelectionAvanceeDisabled
        {
            // True whenever the edition is not provisional. The value is re-evaluated when
            // TypeEdition changes, although the getter reads Provisoire.
            get { return !this.Provisoire; }
        }

        private ParamRegion ParamRegion { get; set; }

        [DependOnUICulture]
        [DependOn("TypeEdition")]
        [DependOn("DRMEdite.BalanceDematEnvoye")]
        [DependOn("DRMEdite.BalanceDeclarantEdite")]
        public String BtnImprimerDeclarationsLib
        {
            get
            {
                // A definitive edition chooses among three labels from the DRM flags.
                // BalanceDeclarantEdite is consulted only when BalanceDematEnvoye is true. Any
                // other edition type gets the provisional label.
                if (this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.DRMDefinitive)
                {
                    if (this.DRMEdite.BalanceDematEnvoye)
                    {
                        if (this.DRMEdite.BalanceDeclarantEdite)
                        {
                            return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerDematDeclarantDefinitive");
                        }

                        return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerDematDefinitive");
                    }

                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerDefinitive");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerProvisoire");
                }
            }
        }

        [DependOn("HistoEnvoiDematDRM")]
        [DependOn("HistoEditBalance")]
        public String LibelleBtnImprimerDRMHisto
        {
            get
            {
                // Spain always gets the export label, whatever the demat flags. Elsewhere the
                // history flags go through the same demat, then declarant, ladder as the live
                // print button.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ExporterVers");
                }
                else if (this.HistoEnvoiDematDRM)
                {
                    if (this.HistoEditBalance)
                    {
                        return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.HistoImprimerDematDeclarantVers");
                    }

                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.HistoImprimerDematVers");
                }

                return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.HistoImprimerVers");
            }
        }

        public ImpressionDRMDataProvider DRMBalanceDataProvider
        {
            // This getter and the provider getters below call InstanceFor with the type's
            // DefaultDescription on every read instead of keeping the instance in a field.
            get { return this.InstanceFor<ImpressionDRMDataProvider>(ImpressionDRMDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Accesseur vers le fournisseur de données des paramètres COMPTA MAT
        /// Utilisation du cache.
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        public DAIDataProvider DAIDataProvider
        {
            get
            {
                return this.InstanceFor<DAIDataProvider>(DAIDataProvider.DefaultDescription);
            }
        }

        private CommonDataProvider CommonDataProvider
        {
            get
            {
                return this.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription);
            }
        }

        private ImpressionRegistreDataProvider ImpressionRegistreDataProvider
        {
            get
            {
                return this.InstanceFor<ImpressionRegistreDataProvider>(ImpressionRegistreDataProvider.DefaultDescription);
            }
        }

        private DeclarationsDataProvider DeclarationsDataProvider
        {
            get
            {
                return this.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Balance and demat settings for the current edition, held in the module's property store
        /// through GetValue and SetValue.
        /// </summary>
        public Boolean EditBalance
        {
            get { return this.GetValue<bool>(EditBalanceProperty); }
            set { this.SetValue<bool>(EditBalanceProperty, value); }
        }

        public Boolean EditBalanceDemat
        {
            get { return this.GetValue<bool>(EditBalanceDematProperty); }
            set { this.SetValue<bool>(EditBalanceDematProperty, value); }
        }

        /// <summary>
        /// Portal chosen for the demat DRM edition, read and written through the same property
        /// store.
        /// </summary>
        public ParametreCst.TypeDRMPortailDemat PortailEditionDematDRM
        {
            get { return this.GetValue<ParametreCst.TypeDRMPortailDemat>(PortailEditionDematDRMProperty); }
            set { this.SetValue<ParametreCst.TypeDRMPortailDemat>(PortailEditionDematDRMProperty, value); }
        }

        #region Histo

        /// <summary>
        /// History flags and archive names for the stored edition being displayed. The labels and
        /// rights below read them.
        /// </summary>
        public Boolean HistoEditBalance
        {
            get { return this.GetValue<bool>(HistoEditBalanceProperty); }
            set { this.SetValue<bool>(HistoEditBalanceProperty, value); }
        }

        [DependOn("EditBalance")]
        public Visibility BalanceVisibility
        {
            // Collapsed only when the balance is not requested and the DRM is not demat. Either
            // condition alone is enough to show it.
            get { return !this.EditBalance && !this.EstDRMDemat ? Visibility.Collapsed : Visibility.Visible; }
        }

        [DependOn("EditBalanceDemat")]
        public Visibility PortailDematVisibilite
        {
            // Shown exactly when the demat balance is requested.
            get { return !this.EditBalanceDemat ? Visibility.Collapsed : Visibility.Visible; }
        }

        public Boolean HistoEnvoiDematDRM
        {
            get { return this.GetValue<bool>(HistoEnvoiDematDRMProperty); }
            set { this.SetValue<bool>(HistoEnvoiDematDRMProperty, value); }
        }

        public Boolean HistoEnvoiDematDRMParWebService
        {
            get { return this.GetValue<bool>(HistoEnvoiDematDRMParWebServiceProperty); }
            set { this.SetValue<bool>(HistoEnvoiDematDRMParWebServiceProperty, value); }
        }

        public String HistoArchiveBalance
        {
            get { return this.GetValue<string>(HistoArchiveBalanceProperty); }
            set { this.SetValue<string>(HistoArchiveBalanceProperty, value); }
        }

        public bool HistoEditRegistreES
        {
            get { return GetValue<bool>(HistoEditRegistreESProperty); }
            set { SetValue<bool>(HistoEditRegistreESProperty, value); }
        }

        public bool HistoEditListeDAADSA
        {
            get { return GetValue<bool>(HistoEditListeDAADSAProperty); }
            set { SetValue<bool>(HistoEditListeDAADSAProperty, value); }
        }

        public String HistoArchiveListeDAADSA
        {
            get { return this.GetValue<string>(HistoArchiveListeDAADSAProperty); }
            set { this.SetValue<string>(HistoArchiveListeDAADSAProperty, value); }
        }

        public Boolean HistoEditANIVIN
        {
            get { return this.GetValue<bool>(HistoEditANIVINProperty); }
            set { this.SetValue<bool>(HistoEditANIVINProperty, value); }
        }

        public Boolean HistoEditDAI
        {
            get { return this.GetValue<bool>(HistoEditDAIProperty); }
            set { this.SetValue<bool>(HistoEditDAIProperty, value); }
        }

        public String HistoArchiveDAI
        {
            get { return this.GetValue<string>(HistoArchiveDAIProperty); }
            set { this.SetValue<string>(HistoArchiveDAIProperty, value); }
        }

        public String HistoArchiveANIVIN
        {
            get { return this.GetValue<string>(HistoArchiveANIVINProperty); }
            set { this.SetValue<string>(HistoArchiveANIVINProperty, value); }
        }

        [DependOn("EditeLeId")]
        public RightType HistoEditBalanceRightType
        {
            get
            {
                // Read-only when no history entry is selected (EditeLeId empty), when there is no
                // current item, or when that item's ArchiveBalance is empty or only whitespace,
                // that is, when no balance archive exists.
                return RightTypeHelper.ReadOnlyToRightType(GuidHelper.IsNullOrEmpty(this.EditeLeId) ||
                                                            this.EditionHisto.CurrentItem == null ||
                                                            StringHelperGc.IsNullOrEmptyWithTrim(this.EditionHisto.CurrentItem.ArchiveBalance));
            }
        }

        [DependOn("EditeLeId")]
        public Visibility HistoEnvoiDematDRMVisibilite
        {
            get
            {
                // Falls back to Collapsed when either the history collection or its current item
                // is null.
                if (this.EditionHisto != null && this.EditionHisto.CurrentItem != null)
                {
                    return !this.EditionHisto.CurrentItem.EnvoiDematDRM ? Visibility.Collapsed : Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        [DependOn("EditeLeId")]
        [DependOn("DRMEdite.EntrFiscId")]
        public Visibility HistoEnvoiDematDRMParWebServiceVisibilite
        {
            get
            {
                // Reads the tax entity's parameters, not the history entry. The option is shown
                // only when those parameters exist, enable demat DRM and name a web-service
                // portal.
                ParamEntrFisc paramEntrFisc = this.DonnerParamEntrFisc();

                if (paramEntrFisc != null && paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailParametreWebService(paramEntrFisc))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("HistoEnvoiDematDRM")]
        public RightType HistoEnvoiDematDRMParWebServiceRightType
        {
            get
            {
                // The web-service option can be edited only while the demat-send history flag is
                // set; otherwise it stays visible but read-only.
                if (this.HistoEnvoiDematDRM)
                {
                    return RightType.Edit;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        public static Visibility HistoEditBalanceVisibility
        {
            // The history balance option is hidden for Spain and shown for every other country.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne ? Visibility.Collapsed : Visibility.Visible; }
        }

        [DependOn("EditeLeId")]
        public static RightType HistoEditRegistreESRightType
        {
            // Returns Hidden for every selection; the DependOn attribute only causes re-evaluation
            // when the history entry changes.
            get { return RightType.Hidden; }
        }

        [DependOn("EditeLeId")]
        public RightType HistoEditListeDAADSARightType
        {
            // Since ListeDAADSARightType is always Edit, the result depends on the current item
            // existing and having its EditListeDAADSA flag set.
            get { return RightTypeHelper.VisibilityToRightType(ListeDAADSARightType != RightType.Hidden && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.EditListeDAADSA); }
        }

        [DependOn("EditeLeId")]
        public RightType HistoEditANIVINRightType
        {
            // France only. It is then visible when the live ANIVIN right is not hidden, or when
            // the selected history entry recorded an ANIVIN edition.
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance && (this.AnivinRightType != RightType.Hidden || (this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.EditANIVIN))); }
        }

        [DependOn("EditeLeId")]
        public RightType HistoEditDAIRightType
        {
            // Visible only when the selected history entry recorded a DAI edition.
            get { return RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.EditDAI); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMiseEnBouteille")]
        public RightType HistoRegAgriMiseEnBoutRightType
        {
            get
            {
                // Each Spanish register right follows one pattern. It is Hidden unless the history
                // collection, its current item and that item's RegistreEspagne all exist;
                // otherwise the register's own flag, here bottling, goes to VisibilityToRightType.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMiseEnBouteille) : RightType.Hidden;
            }
        }

        /// <summary>
        /// Stored flag paired with the bottling register right above.
        /// </summary>
        public Boolean EstHistoRegAgriMiseEnBout
        {
            get { return this.GetValue<bool>(EstHistoRegAgriMiseEnBoutProperty); }
            set { this.SetValue<bool>(EstHistoRegAgriMiseEnBoutProperty, value); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistreES")]
        public RightType HistoRegAgriESRightType
        {
            get
            {
                // Same pattern, keyed on the item's EstRegistreES flag.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreES) : RightType.Hidden;
            }
        }

        public Boolean EstHistoRegAgriES
        {
            get { return this.GetValue<bool>(EstHistoRegAgriESProperty); }
            set { this.SetValue<bool>(EstHistoRegAgriESProperty, value); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistrePratOenologique")]
        public RightType HistoRegAgriPratOenoRightType
        {
            get
            {
                // Same pattern, keyed on the oenological practices flag.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistrePratOenologique) : RightType.Hidden;
            }
        }
        public Boolean EstHistoRegAgriPratOeno
        {
            get { return this.GetValue<bool>(EstHistoRegAgriPratOenoProperty); }
            set { this.SetValue<bool>(EstHistoRegAgriPratOenoProperty, value); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMatierePremiere")]
        public RightType HistoRegDouaneMatRightType
        {
            get
            {
                // Same pattern, keyed on the raw material register flag.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMatierePremiere) : RightType.Hidden;
            }
        }

        public Boolean EstHistoRegDouaneMat
        {
            get { return this.GetValue<bool>(EstHistoRegDouaneMatProperty); }
            set { this.SetValue<bool>(EstHistoRegDouaneMatProperty, value); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistreElaboration")]
        public RightType HistoRegDouaneElaRightType
        {
            get
            {
                // Same pattern, keyed on the elaboration register flag.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreElaboration) : RightType.Hidden;
            }
        }

        public Boolean EstHistoRegistreElaboration
        {
            get { return this.GetValue<bool>(EstHistoRegistreElaborationProperty); }
            set { this.SetValue<bool>(EstHistoRegistreElaborationProperty, value); }
        }

        [DependOn("EditionHisto.CurrentItem.RegistreEspagne.EstRegistreProduitFini")]
        public RightType HistoRegDouaneProdRightType
        {
            get
            {
                // Same pattern, keyed on the finished product register flag.
                return this.EditionHisto != null && this.EditionHisto.CurrentItem != null && this.EditionHisto.CurrentItem.RegistreEspagne != null ? RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreProduitFini) : RightType.Hidden;
            }
        }
        public Boolean EstHistoRegDouaneProd
        {
            get { return this.GetValue<bool>(EstHistoRegDouaneProdProperty); }
            set { this.SetValue<bool>(EstHistoRegDouaneProdProperty, value); }
        }

        [DependOn("EditionHisto.Count")]
        public RightType EditeLeIdRightType
        {
            // Combines two conditions and keeps the stricter one. With 0 entries the visibility
            // part gives Hidden. With exactly 1 entry the read-only part applies, since there is
            // nothing to choose. With 2 or more entries neither restriction applies.
            get { return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(this.EditionHisto.Count != 0), RightTypeHelper.ReadOnlyToRightType(this.EditionHisto.Count <= 1)); }
        }

        [DependOn("EditeLeIdRightType")]
        public RightType EditeLeIdLigneRightType
        {
            // Any state other than Hidden, read-only included, makes the selector's row visible.
            get { return RightTypeHelper.VisibilityToRightType(this.EditeLeIdRightType != RightType.Hidden); }
        }

        [DependOn("EditionHisto.Count")]
        public RightType HistoAucunRightType
        {
            // Visible only when there is no history at all, the exact opposite of the visibility
            // part of EditeLeIdRightType.
            get { return RightTypeHelper.VisibilityToRightType(this.EditionHisto.Count == 0); }
        }

        [DependOn("HistoAucunRightType")]
        public RightType HistoAucunLigneRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(this.HistoAucunRightType != RightType.Hidden); }
        }

        [DependOn("EditeLeId")]
        public RightType HistoCommentaireRightType
        {
            get
            {
                // Capped at ReadOnly: hidden when there is no current item or its comment is null
                // or empty, otherwise shown but never editable.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(this.EditionHisto.CurrentItem != null && !string.IsNullOrEmpty(this.EditionHisto.CurrentItem.Commentaire)), RightType.ReadOnly);
            }
        }

        [DependOn("HistoCommentaireRightType")]
        public Visibility HistoCommentaireVisibility
        {
            // Hidden right maps to Collapsed; read-only maps to Visible.
            get { return this.HistoCommentaireRightType == RightType.Hidden ? Visibility.Collapsed : Visibility.Visible; }
        }

        [DependOn("HistoCommentaireRightType")]
        public RightType HistoCommentaireLigneRightType
        {
            // Row visibility follows the comment right, so the row disappears together with an
            // empty comment.
            get { return RightTypeHelper.VisibilityToRightType(this.HistoCommentaireRightType != RightType.Hidden); }
        }

        #endregion Histo

        #endregion Impression DRM stockée

        public static Visibility DeclarationVisibility
        {
            // Declaration elements are hidden for Spain and shown elsewhere.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne ? Visibility.Collapsed : Visibility.Visible; }
        }

        private List<Guid> VinAlcOrdreTri
        {
            get
            {
                // Lecture des vinAlc dans l'ordre logique de l'interface:
                List<Guid> vinAlcIdListOrdered = new List<Guid>();
                BusinessResult vinAlcResult;
                // DonnerListe runs at once when the query is built, which fills vinAlcResult. The
                // ordering itself is deferred until the foreach.
                IOrderedEnumerable<VinAlc> vinAlcList = from v in this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out vinAlcResult)
                                                        orderby v.OrdreTri
                                                        select v;
                // Throws before any enumeration, so a failed read never yields a partial list.
                this.ThrowBusinessResult(vinAlcResult);
                // OrderBy is stable, so entries with equal OrdreTri keep the order the service
                // returned them in.
                foreach (VinAlc vinAlc in vinAlcList)
                {
                    vinAlcIdListOrdered.Add(vinAlc.Id);
                }

                return vinAlcIdListOrdered;
            }
        }

        public EntrFisc EntrFisc
        {
            get
            {
                // Fetches the tax entity of the edited DRM on every read, so DRMEdite must not be
                // null here. The value is returned after CheckBusinessResult, whatever that call
                // reports.
                BusinessResult<EntrFisc> entrFiscResult = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(this.DRMEdite.EntrFiscId);
                this.CheckBusinessResult(entrFiscResult);

                return entrFiscResult.Value;
            }
        }

        public EntrepriseFacturante EntrepriseFacturante
        {
            get
            {
                BusinessResult entrFacturanteResult;
                // Looks up the billing company by the tax entity's SocieteId. A failed result is
                // thrown before any value is returned.
                EntrepriseFacturante entrFacturante = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.EntrFisc.SocieteId, out entrFacturanteResult);
                this.ThrowBusinessResult(entrFacturanteResult);

                return entrFacturante;
            }
        }

        #region Exercice négociant

        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoCompta = null;
                // Stays null unless a tax entity exists, its campaign periodicity places material
                // accounting on the accounting exercise, and the billing company is found. Each
                // condition reads a getter that queries again.
                if (this.EntrFisc != null && DRMRules.ComptaMatSurExoCompta(this.EntrFisc.PeriodiciteCampagne) &&
                    this.EntrepriseFacturante != null)
                {
                    // The exercise is chosen from the company's dossier code and the declaration
                    // month.
                    BusinessResult<ExoComptaMat> exoComptaResult = this.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceComptaMatADate(this.EntrepriseFacturante.Dossier.Code, this.DRMEdite.MoisDeclaration);
                    // The exercise is kept only when CheckBusinessResult returns true; otherwise
                    // null is returned to callers such as DAIRightType.
                    if (this.CheckBusinessResult(exoComptaResult))
                    {
                        exoCompta = exoComptaResult.Value;
                    }
                }
                return exoCompta;
            }
        }

        #endregion

    }
}
