/*
 * Builds and prints an advanced DRM aid report from the choices made on an
 * ImpressionAideDRMDematUI screen. The constructor subscribes handlers to view properties and
 * lookup modules. They keep the on-screen visibility and right flags in step with the chosen
 * fiscal entity and its portal settings, and they constrain what each lookup offers. The print
 * command runs ImprimerRegistre, which has several steps: it turns the current item into an
 * ImpressionRegistreES request through AppliquerFiltre and FiltrerSurLibelleCiel, loads register
 * rows with ChargerRegistreESIterations, and trims them in memory. It then fills their tag codes
 * through DematerialisationRules, loads the matching products, and hands everything to the report
 * through the shared ImpressionRegistreDataProvider. The module also serves as the
 * IDematerialisationProvider given to the tag-filling rules, answering each lookup through the
 * matching UI service.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Lookup;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Lookups.Input;
using Lanlavik.Windows.Input;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Windows;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using LanlavikApp = Lanlavik.ApplicationResources;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre.ParametreVinAlc;
using Lanlavik.Rights;
using System.Drawing.Printing;
using System.Globalization;
using Lanlavik.GC.ComptaMat;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    /// <summary>
    /// Module de l'impression des aides DRM.
    /// </summary>
    public class AideDRMAvanceeModule : UIItemModule<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView>, IDematerialisationProvider
    {
        /// <summary>
        /// Parameters of the current fiscal entity, fetched from the service again on every read,
        /// so each use costs one service call. ParamEntrFiscId is a nullable Guid read through
        /// .Value, which throws InvalidOperationException when it has no value;
        /// VerifierParametrage's callers check for an id before calling it.
        /// </summary>
        private ParamEntrFisc ParamEntrFisc
        {
            get
            {
                BusinessResult<ParamEntrFisc> paramEntrFiscResult = this.InstanceFor<ParamEntrFiscUIService>().DonnerElement(this.CurrentItem.EntrFisc.ParamEntrFiscId.Value);
                this.CheckBusinessResult(paramEntrFiscResult);
                return paramEntrFiscResult.Value;
            }
        }

        #region Properties

        /// <summary>
        /// Visibilité du panel de la ligne des entreprises fiscales et du bouton des droits et taxes
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, Visibility> PanelEntrFiscRightTypeProperty = new ViewValueProperty<AideDRMAvanceeModule, Visibility>("PanelEntrFiscRightType");
        /// <summary>
        /// Gets or sets la visibilite du panel de la ligne des entreprises fiscales et du bouton des droits et taxes.
        /// </summary>
        /// <value>La visibilité du panel de la ligne des entreprises fiscales et du bouton des droits et taxes.</value>
        public Visibility PanelEntrFiscRightType
        {
            get { return GetValue(PanelEntrFiscRightTypeProperty); }
            set { SetValue(PanelEntrFiscRightTypeProperty, value); }
        }

        /// <summary>
        /// Type de vins et d'alcools.
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, RightType> VinsEtAlcoolsRightTypeProperty = new ViewValueProperty<AideDRMAvanceeModule, RightType>("VinsEtAlcoolsRightType", RightType.Close);
        /// <summary>
        /// Gets or sets le type de vins et d'alcools.
        /// </summary>
        /// <value>Le type de vins et d'alcools.</value>
        public RightType VinsEtAlcoolsRightType
        {
            // Starts as Close and is switched by VinsAlcoolsSelectionnesProperty_Changed: Close
            // while the wines-and-alcohols box is ticked, Edit otherwise.
            get { return GetValue(VinsEtAlcoolsRightTypeProperty); }
            set { SetValue(VinsEtAlcoolsRightTypeProperty, value); }
        }

        /// <summary>
        /// Type des capsules.
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, RightType> CapsulesRightTypeProperty = new ViewValueProperty<AideDRMAvanceeModule, RightType>("CapsulesRightType", RightType.Edit);
        /// <summary>
        /// Gets or sets le type des capsules.
        /// </summary>
        /// <value>Le type des capsules.</value>
        public RightType CapsulesRightType
        {
            // Starts as Edit, the reverse of the wines default, and is switched by
            // CapsulesSelectionnesProperty_Changed with the same rule as the wines flag.
            get { return GetValue(CapsulesRightTypeProperty); }
            set { SetValue(CapsulesRightTypeProperty, value); }
        }

        /// <summary>
        /// Visibilité du champ LibelleCIEL.
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, Visibility> LibelleCIELVisibilityProperty = new ViewValueProperty<AideDRMAvanceeModule, Visibility>("LibelleCIELVisibility");
        /// <summary>
        /// Gets or sets la visibilité du champ LibelleCIEL.
        /// </summary>
        /// <value>La visibilité du champ LibelleCIEL.</value>
        /// <remarks>si sur dossier pas géré par portail Prodouane, la gestion du libellé Ciel devient caduque.</remarks>
        public Visibility LibelleCIELVisibility
        {
            // Set by VerifierParametrage. AppliquerFiltre also reads it: a chosen CIEL label only
            // filters the register while this field is Visible, so a label left from a Prodouane
            // entity is ignored for any other portal.
            get { return GetValue(LibelleCIELVisibilityProperty); }
            set { SetValue(LibelleCIELVisibilityProperty, value); }
        }

        /// <summary>
        /// Visibilité du volume.
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, Visibility> VolumesVisibilityProperty = new ViewValueProperty<AideDRMAvanceeModule, Visibility>("VolumesVisibility");
        /// <summary>
        /// Gets or sets la visibilité du volume.
        /// </summary>
        /// <value>La visibilité du volume.</value>
        public Visibility VolumesVisibility
        {
            // Set once when the view instance is initialised, from
            // VerifierSiDossierPossedeFamilleVinEtAlcoolAvecDroitsTaxes.
            get { return GetValue(VolumesVisibilityProperty); }
            set { SetValue(VolumesVisibilityProperty, value); }
        }

        /// <summary>
        /// Visibilité des codes balises Interpro.
        /// </summary>
        public static readonly ViewValueProperty<AideDRMAvanceeModule, Visibility> InterProVisibilityProperty = new ViewValueProperty<AideDRMAvanceeModule, Visibility>("InterProVisibility");
        /// <summary>
        /// Gets or sets la visibilité des codes balises Interpro.
        /// </summary>
        /// <value>La visibilité des codes balises Interpro.</value>
        public Visibility InterProVisibility
        {
            // Always the opposite of LibelleCIELVisibility, as both are written together in
            // VerifierParametrage.
            get { return GetValue(InterProVisibilityProperty); }
            set { SetValue(InterProVisibilityProperty, value); }
        }

        #endregion

        #region Commandes

        /// <summary>
        /// Imprimer DRM.
        /// </summary>
        public static readonly ViewCommandProperty<AideDRMAvanceeModule> ImprimerDRMCommandProperty = new ViewCommandProperty<AideDRMAvanceeModule>("ImprimerDRMCommand", ImprimerDRMCommandProperty_Execute);
        /// <summary>
        /// Gets la commande d'imprimer DRM.
        /// </summary>
        /// <value>La commande d'imprimer DRM.</value>
        public ViewCommand ImprimerDRMCommand { get { return GetValue(ImprimerDRMCommandProperty); } }
        /// <summary>
        /// The handler is static and receives the module as e.EntityView. Nothing is printed unless
        /// the current item passes Validate.
        /// </summary>
        private static void ImprimerDRMCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AideDRMAvanceeModule> e)
        {
            if (e.EntityView.CurrentItem.Validate())
            {
                ImprimerRegistre(e.EntityView);
            }
        }

        #endregion

        /// <summary>
        /// Accéder à l'implémentation de service ParametreComptaMatDataProvider.
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return this.InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Accéder à l'implémentation de service CommonDataProvider.
        /// </summary>
        private CommonDataProvider CommonDataProvider
        {
            get { return this.InstanceFor<CommonDataProvider>(); }
        }

        /// <summary>
        /// Accéder à l'implémentation de service ComptaMatDataProvider.
        /// </summary>
        private ComptaMatDataProvider ComptaMatDataProvider
        {
            // ImprimerRegistre empties this provider's list cache and reloads its reference data
            // before every print.
            get { return this.InstanceFor<ComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Accéder à l'implémentation de service ImpressionRegistreDataProvider.
        /// </summary>
        private ImpressionRegistreDataProvider ImpressionRegistreDataProvider
        {
            // Shared carrier of print data: ImprimerRegistre and AlimenterChampUnique fill its
            // lists, volume and InfoChampUniqueRG, while the print call itself only passes a form
            // code.
            get { return this.InstanceFor<ImpressionRegistreDataProvider>(); }
        }

        /// <summary>
        /// Tells ImprimerRegistre whether the CIEL label filter hit a raw-material label.
        /// MatierePremiere makes it keep only tank (Cuve) rows once the rows are loaded.
        /// </summary>
        private enum TypeFiltreLibelleCiel
        {
            Aucun,
            MatierePremiere
        }

        /// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="AideDRMAvanceeModule"/>.
		/// </summary>
        public AideDRMAvanceeModule() :
			base(UIModuleBaseOptions.NotNotifyEditing)
		{
            // Handlers are attached to static view and lookup events. Each
            // AideDRMAvanceeModule_Initialize subscription binds to a different overload, chosen
            // by the filter type of that lookup's event args: EntrFiscListeFilter,
            // DRMClotureMoisAncienCloturableFilter, CodeBaliseParam, FamArtLookupFilter or
            // ProduitListeFilter.
            ImpressionAideDRMDematUIView.ImpressionAideDRMDematUIViewInstance.Initialized += ImpressionAideDRMDematUIViewInstance_Initialized;
            ImpressionAideDRMDematUIView.VinsAlcoolsSelectionnesProperty.Changed += VinsAlcoolsSelectionnesProperty_Changed;
            ImpressionAideDRMDematUIView.CapsulesSelectionnesProperty.Changed += CapsulesSelectionnesProperty_Changed;
            ImpressionAideDRMDematUIView.MotifEditionDRMProperty.Changed += MotifEditionDRMProperty_Changed;
            ImpressionRegistreCommunView.EntrFiscIdProperty.Changed += EntrFiscIdProperty_Changed;
            EntrFiscLookupModule.LookupEvents[ImpressionRegistreCommunView.EntrFiscIdProperty].Initialize += AideDRMAvanceeModule_Initialize;
            DRMClotureMoisAncienCloturableLookupModule.LookupEvents[DRMMoisClotureView.MoisProperty].Initialize += AideDRMAvanceeModule_Initialize;
            CodeBaliseLookupModule.LookupEvents[ImpressionAideDRMDematUIView.ListeCodeBaliseProperty].Initialize += AideDRMAvanceeModule_Initialize;
            ImpressionAideDRMDematUIView.ListeCodeBaliseProperty.ItemsChanged += ListeCodeBaliseProperty_ItemsChanged;
            FamArtLookupModule.LookupEvents[ImpressionAideDRMDematUIView.ListeFamilleProperty].Initialize += AideDRMAvanceeModule_Initialize;
            ProduitListeLookupModule.LookupEvents[ImpressionAideDRMDematUIView.ListeArticleProperty].Initialize += AideDRMAvanceeModule_Initialize;
            DRMDematLibelleCielLookupModule.LookupEvents[ImpressionAideDRMDematUIView.LibelleCielIdProperty].Initialize += AideDRMAvanceeModule_Initialize1;
            Manager.Add();
        }

        /// <summary>
        /// Configures the CIEL label lookup behind LibelleCielIdProperty. The label picked there
        /// later drives FiltrerSurLibelleCiel and DeterminerTypeFiltreLibelleCiel.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize1(object sender, InitializeLookupModuleEventArgs<DRMDematLibelleCielFilter> e)
        {
            e.Params.UniquementUtilises = true;
            e.Params.InclureMatiersePremieresUtilisees = true;
        }

        /// <summary>
        /// The three overrides come after InitialiserProduitListeFilterParDefaut, so the defaults
        /// cannot replace them. The lookup loads everything, keeps products with a family and
        /// excludes packaging by parcels.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ToutCharger;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.AvecFamille;
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.SansColisage;
        }

        /// <summary>
        /// Limits the family lookup to articles of type Mvt. AppliquerFiltre later converts each
        /// chosen family id into its VinAlcId.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize(object sender, InitializeLookupModuleEventArgs<FamArtLookupFilter> e)
        {
            e.Params.TypeArticle = ProduitCst.TypeArticle.Mvt;
        }

        /// <summary>
        /// The tag lookup's portal type depends on the motif, so codes chosen under the previous
        /// motif are dropped together with their display list.
        /// </summary>
        private void MotifEditionDRMProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, MotifEditionDRM> e)
        {
            this.CurrentItem.ListeCodeBalise.Clear();
            this.CurrentItem.ListeBalisesAAfficher.Clear();
        }

        /// <summary>
        /// Rebuilds the displayed tag list from the selected codes. A null or empty selection
        /// leaves ListeBalisesAAfficher as it was; it is only emptied by the motif and
        /// fiscal-entity handlers.
        /// </summary>
        private void ListeCodeBaliseProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<CodeBaliseEnum> e)
        {
            if (!e.CurrentItems.IsNullOrEmpty())
            {
                // Copies the changed items into a List<CodeBaliseEnum>, the argument type
                // TrierCodesBalise takes.
                List<CodeBaliseEnum> listeCodeBalise = new List<CodeBaliseEnum>();
                foreach (CodeBaliseEnum codeBalise in e.CurrentItems)
                {
                    listeCodeBalise.Add(codeBalise);
                }

                BusinessResult result;

                // The last DRM of the fiscal entity decides whether this counts as the first
                // dematerialised DRM. Together with the entity's portal and declarant status, that
                // flag selects the manager that sorts the codes into display strings.
                DRM dRM = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(this.CurrentItem.EntrFisc.Id, out result);
                CheckBusinessResult(result);
                bool isPremiereDRMDemat = DRMRules.EstPremiereDRMDemat(dRM);

                this.CurrentItem.ListeBalisesAAfficher.Clear();
                List<string> listeBaliseAAfficher = DematerialisationRules.InstancierDRMDematManager(this.ParamEntrFisc.PortailDematDRM, this.CurrentItem.EntrFisc.StatutDeclarant, isPremiereDRMDemat).TrierCodesBalise(listeCodeBalise);
                this.CurrentItem.ListeBalisesAAfficher = listeBaliseAAfficher;
            }
        }

        /// <summary>
        /// Tag lookup parameters. AccuseReception uses the acknowledgment portal type, DRM uses the
        /// entity's own portal, and any other motif leaves TypePortailDemat as the lookup supplied
        /// it.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<CodeBaliseParam> e)
        {
            e.Params.StatutDeclarant = this.CurrentItem.EntrFisc.StatutDeclarant;
            if (this.CurrentItem.MotifEditionDRM == MotifEditionDRM.AccuseReception)
            {
                e.Params.TypePortailDemat = ParametreCst.TypeDRMPortailDemat.AccuseRec;
            }
            else if (this.CurrentItem.MotifEditionDRM == MotifEditionDRM.DRM)
            {
                e.Params.TypePortailDemat = this.ParamEntrFisc.PortailDematDRM;
            }
        }

        /// <summary>
        /// Only months of the fiscal entity chosen in the common print criteria are offered.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<DRMClotureMoisAncienCloturableFilter> e)
        {
            e.Params.EntrFiscId = this.CurrentItem.ImpressionRegistreCommun.EntrFiscId;
        }

        /// <summary>
        /// Builds a whitelist of entities whose parameters have EstDematDRM; entities without a
        /// ParamEntrFiscId are skipped. For example, A with demat parameters, B without parameters
        /// and C with non-demat parameters yield [A]. The list is set before the load check, so a
        /// failed load leaves an empty whitelist.
        /// </summary>
        private void AideDRMAvanceeModule_Initialize(object sender, InitializeLookupModuleEventArgs<EntrFiscListeFilter> e)
        {
            List<EntrFisc> itemsSource = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out var businessResult).ToList();
            e.Params.EntrFiscId = new List<Guid>();
            if (this.CheckBusinessResult(businessResult) && !itemsSource.IsNullOrEmpty())
            {
                foreach (var entrFisc in itemsSource)
                {
                    if (entrFisc.ParamEntrFiscId.HasValue)
                    {
                        BusinessResult<ParamEntrFisc> paramEntrFiscResult = this.InstanceFor<ParamEntrFiscUIService>().DonnerElement(entrFisc.ParamEntrFiscId.Value);
                        // Each parameter result is merged into the running businessResult, and
                        // that merged result is what gets checked before adding an id.
                        businessResult.Merge(paramEntrFiscResult);
                        if (this.CheckBusinessResult(businessResult) && paramEntrFiscResult.Value != null && paramEntrFiscResult.Value.EstDematDRM)
                        {
                            e.Params.EntrFiscId.Add(entrFisc.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Visibility is refreshed only when the new entity has parameters, because
        /// VerifierParametrage reads ParamEntrFisc.
        /// </summary>
        private void EntrFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreCommun, ImpressionRegistreCommunView, Guid> e)
        {
            if (!this.CurrentItem.EntrFisc.ParamEntrFiscId.IsNullOrEmpty())
            {
                VerifierParametrage();
            }
            // Tag codes depend on the entity's declarant status and portal, so the selection is
            // emptied and the motif goes back to DRM for each new entity.
            this.CurrentItem.ListeCodeBalise.Clear();
            this.CurrentItem.ListeBalisesAAfficher.Clear();
            this.CurrentItem.MotifEditionDRM = MotifEditionDRM.DRM;
        }

        /// <summary>
        /// A null or unticked box gives Edit and a ticked box gives Close: null → Edit, false →
        /// Edit, true → Close.
        /// </summary>
        private void CapsulesSelectionnesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, bool?> e)
        {
            if (!e.EntityView.CapsulesSelectionnes.HasValue || !e.EntityView.CapsulesSelectionnes.Value)
            {
                this.CapsulesRightType = RightType.Edit;
            }
            else
            {
                this.CapsulesRightType = RightType.Close;
            }
        }

        /// <summary>
        /// Same mapping as the capsules handler: null or false → Edit, true → Close.
        /// </summary>
        private void VinsAlcoolsSelectionnesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, bool?> e)
        {
            if (!e.EntityView.VinsAlcoolsSelectionnes.HasValue || !e.EntityView.VinsAlcoolsSelectionnes.Value)
            {
                this.VinsEtAlcoolsRightType = RightType.Edit;
            }
            else
            {
                this.VinsEtAlcoolsRightType = RightType.Close;
            }
        }

        /// <summary>
        /// Sets the initial visibilities when the view instance is created. The entity panel
        /// follows the ArticleDroitsTaxes concept, and the volumes follow a scan of the dossier's
        /// variants and their tax rates. The portal-dependent fields are set only when the entity
        /// already has parameters.
        /// </summary>
        private void ImpressionAideDRMDematUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView> e)
        {
            if (VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.ArticleDroitsTaxes))
            {
                this.PanelEntrFiscRightType = Visibility.Visible;
            }
            else
            {
                this.PanelEntrFiscRightType = Visibility.Collapsed;
            }

            if (this.VerifierSiDossierPossedeFamilleVinEtAlcoolAvecDroitsTaxes())
            {
                this.VolumesVisibility = Visibility.Visible;
            }
            else
            {
                this.VolumesVisibility = Visibility.Collapsed;
            }
            if (e.EntityView.EntrFisc != null && !e.EntityView.EntrFisc.ParamEntrFiscId.IsNullOrEmpty())
            {
                VerifierParametrage();
            }
        }

        /// <summary>
        /// A Prodouane portal shows the CIEL label field and hides the Interpro codes; any other
        /// portal does the reverse. This needs ParamEntrFiscId to be set, because ParamEntrFisc
        /// reads it through .Value.
        /// </summary>
        private void VerifierParametrage()
        {
            bool estPortailProdouane = DematerialisationUIRules.EstPortailProdouane(this.ParamEntrFisc); ;
            this.InterProVisibility = estPortailProdouane ? Visibility.Collapsed : Visibility.Visible;
            this.LibelleCIELVisibility = estPortailProdouane ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Imprimer Registre.
        /// </summary>
        /// <param name="aideDRMAvanceeModule"></param>
        private static void ImprimerRegistre(AideDRMAvanceeModule aideDRMAvanceeModule)
        {
            // Shows an OK-only message when duplicate documents are detected; the method then goes
            // on with the print.
            if (VerificationDocumentInteropServiceProxy.Instance.PossedeDocumentEnDouble())
            {
                DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.ComptaMatCommun.ErreurDocDouble"), System.Windows.MessageBoxButton.OK);
            }

            //Rechargement des données de références
            aideDRMAvanceeModule.ComptaMatDataProvider.ViderRequetesCacheListe();
            // After the list cache is emptied, the vintage and VinAlc services register their
            // reference data, and ChargerDonneesRef loads it. The result of that load is
            // discarded.
            aideDRMAvanceeModule.InstanceFor<MillesimeUIService>().AjouterDonneesRefACharger(aideDRMAvanceeModule.ComptaMatDataProvider);
            aideDRMAvanceeModule.InstanceFor<VinAlcUIService>().AjouterDonneesRefACharger(aideDRMAvanceeModule.ComptaMatDataProvider);
            aideDRMAvanceeModule.ComptaMatDataProvider.ChargerDonneesRef(out _);

            // Dates and entity come from the validated UpdatingEntity, while Volumes is read from
            // the live view. Acquitted and suspended articles are both requested, and unmoved
            // articles are not. The three lists are created empty here so that AppliquerFiltre can
            // add to them.
            ImpressionRegistreES impressionRegistreES = new ImpressionRegistreES();
            impressionRegistreES.ImpressionRegistreCommun.DateDebut = aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.DateDebut;
            impressionRegistreES.ImpressionRegistreCommun.DateFin = aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.DateFin;
            impressionRegistreES.ImpressionRegistreCommun.EntrFiscId = aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.EntrFiscId;
            impressionRegistreES.ImpressionRegistreCommun.Volumes = aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.Volumes;
            impressionRegistreES.SelectionArtsNonMvt = false;
            impressionRegistreES.ArticlesAcquites = true;
            impressionRegistreES.ArticlesSuspendus = true;
            impressionRegistreES.ListeVinAlcId = new List<Guid>();
            impressionRegistreES.ListeCapsule = new List<string>();
            impressionRegistreES.ListePDtDerives = new List<string>();
            TypeFiltreLibelleCiel typeFiltreLibCielSurMatierePremiere;
            // AppliquerFiltre copies the remaining screen criteria into the request and reports
            // whether the CIEL label filter matched a raw-material label.
            AppliquerFiltre(aideDRMAvanceeModule, impressionRegistreES, out typeFiltreLibCielSurMatierePremiere);
            List<int> listeSvCodeBalise = new List<int>();
            // For a monthly period the chosen tag codes are taken out of the request so the
            // service returns rows for every tag. They are applied again after the tags are
            // computed. For example, if codes [10, 20] are chosen, the request carries none, and
            // later a row tagged 30 is removed while rows tagged 10 or without a tag stay.
            if (aideDRMAvanceeModule.CurrentItem.PeriodeEditionMensuelle != null)
            {
                //Stocker la liste des balises vides
                listeSvCodeBalise.AddRange(impressionRegistreES.ListeCodeBalise);
                impressionRegistreES.ListeCodeBalise.Clear();
            }

            BusinessResult businessResult;
            //Regarder si le dossier a un paramétrage DRM démat. Si non, toutes les balises ont disparu, sauf les balises ne venant pas du portail
            EntrFisc entrFisc = aideDRMAvanceeModule.InstanceFor<EntrFiscUIService>().DonnerElement(aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.EntrFiscId, out businessResult);
            // An entity that cannot be loaded, or one without DRM parameters, ends the print here
            // without a message.
            if (!aideDRMAvanceeModule.CheckBusinessResult(businessResult) || (entrFisc == null) || entrFisc.ParamEntrFiscId.IsNullOrEmpty())
            {
                return;
            }

            BusinessResult<ParamEntrFisc> paramEntrFiscResult = aideDRMAvanceeModule.InstanceFor<ParamEntrFiscUIService>().DonnerElement(entrFisc.ParamEntrFiscId.Value);
            if (!aideDRMAvanceeModule.CheckBusinessResult(paramEntrFiscResult) || paramEntrFiscResult.Value == null)
            {
                return;
            }
            // True only for a demat entity printing an acknowledgment for a portal other than
            // Aucun and Prodouane.
            impressionRegistreES.FiltrerCodeBalise2 = DonnerImprimerRegistreFiltrerCodeBalise2(paramEntrFiscResult.Value, aideDRMAvanceeModule.CurrentItem.MotifEditionDRM);

            // The exercise is looked up from the start date, so the rows come from the accounting
            // exercise containing DateDebut.
            BusinessResult<List<ImpressionMvtComptaMatDetail>> businessResultIterationESRegistre =
                ChargerRegistreESIterations(aideDRMAvanceeModule, impressionRegistreES, entrFisc, aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.DateDebut);
            if (!aideDRMAvanceeModule.CheckBusinessResult(businessResultIterationESRegistre) || businessResultIterationESRegistre.Value == null)
            {
                return;
            }
            //Filtrage en C# des itérations
            FiltrerIteration(aideDRMAvanceeModule, businessResultIterationESRegistre.Value);
            // Raw-material labels cover several variants, so the rows are narrowed to those whose
            // container type equals Cuve, compared case-insensitively.
            if (typeFiltreLibCielSurMatierePremiere == TypeFiltreLibelleCiel.MatierePremiere)
            {
                businessResultIterationESRegistre.Value.RemoveAll(m => !string.Equals(m.TypeContenantId, ParametreCst.TypeContenant.Cuve.GetDataValue(), StringComparison.OrdinalIgnoreCase));
            }

            //Traitement des balises du portail
            BusinessResult result;
            // Same first-dematerialised-DRM test as the tag handler. The check result is recorded,
            // but the method carries on either way.
            DRM dRM = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(aideDRMAvanceeModule.CurrentItem.EntrFisc.Id, out result);
            aideDRMAvanceeModule.CheckBusinessResult(result);
            bool isPremiereDRMDemat = DRMRules.EstPremiereDRMDemat(dRM);
            var dematerialisationManagerDataProvider = new DematerialisationManagerDataProviderUI(aideDRMAvanceeModule);
            // False only when printing an acknowledgment on a non-Prodouane portal.
            // AccuseReception with another portal gives false; DRM gives true whatever the portal.
            bool filtrerBaliseSuivi = aideDRMAvanceeModule.CurrentItem.MotifEditionDRM != MotifEditionDRM.AccuseReception ||
                                          DematerialisationUIRules.EstPortailProdouane(aideDRMAvanceeModule.ParamEntrFisc);
            // Fills each row's CodeBalise through the manager data provider, with the module
            // itself acting as the IDematerialisationProvider. DateFin bounds the computation.
            BusinessResult resultManagerCM = DematerialisationRules.RenseignerCodeBaliseAideDRM(businessResultIterationESRegistre.Value, dematerialisationManagerDataProvider, aideDRMAvanceeModule,
                                                                                                entrFisc, aideDRMAvanceeModule.CurrentItem.ImpressionRegistreCommun.UpdatingEntity.DateFin, filtrerBaliseSuivi, isPremiereDRMDemat);
            if (!aideDRMAvanceeModule.CheckBusinessResult(resultManagerCM))
            {
                return;
            }

            // Reapplies the saved monthly tag codes. Rows whose computed code is not in the list
            // are dropped, and rows without a code are kept.
            if (aideDRMAvanceeModule.CurrentItem.PeriodeEditionMensuelle != null && listeSvCodeBalise.Count > 0)
            {
                businessResultIterationESRegistre.Value.RemoveAll(i => (i.CodeBalise != null) && (listeSvCodeBalise.IndexOf(i.CodeBalise.Value.GetNumericValue()) == -1));
            }

            BusinessResult resultListeProduitComptaMat;
            // Products are loaded from the ids collected from the remaining rows, so the report
            // gets only products that appear in it.
            List<ProduitComptaMat> listeProduitComptaMat = ServiceProviderHelper<IProduitComptaMatService>.Instance.ChargerListeProduitParId(ImpressionRegistreRules.ChargerListeProduit
                (businessResultIterationESRegistre.Value), out resultListeProduitComptaMat);
            if (!aideDRMAvanceeModule.CheckBusinessResult(resultListeProduitComptaMat))
            {
                return;
            }

            //Alimentation du CH unique
            AlimenterChampUnique(aideDRMAvanceeModule);

            //Demande d'impression
            aideDRMAvanceeModule.ImpressionRegistreDataProvider.ListeIterationAImprimer.Clear();
            aideDRMAvanceeModule.ImpressionRegistreDataProvider.ListeProduit.AddRange(listeProduitComptaMat);
            // The iteration list is emptied before it receives the rows, so rows from an earlier
            // print do not remain in it.
            aideDRMAvanceeModule.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(businessResultIterationESRegistre.Value);

            var registreParamRG = new RegistreParamRG();
            // Only the form code travels in the print parameters; everything else is read from
            // ImpressionRegistreDataProvider.
            registreParamRG.FormeRegistre = Lanlavik.GC.Common.CommonCst.CodeForm.CodeForm_Dematerialisation;
            BusinessResult resultImpression;
            ReportGComptaMatServiceProxy.Instance.ImprimerRegistre(registreParamRG, out resultImpression);
            
            // The print result is checked but not returned, since the method is void.
            aideDRMAvanceeModule.CheckBusinessResult(resultImpression);
        }

        /// <summary>
        /// Removes the rows of each movement family whose box is not ticked, and treats a null box
        /// as unticked. For example, with wines unticked and capsules ticked,
        /// VinsEtMoutsAlcoolHorsCapsule rows go and CapsuleCommerciale rows stay. Type ids are
        /// compared ordinally, which is case-sensitive.
        /// </summary>
        private static void FiltrerIteration(AideDRMAvanceeModule aideDRMAvanceeModule, List<ImpressionMvtComptaMatDetail> iterationRegistre)
        {
            iterationRegistre.RemoveAll(i => 
                (!aideDRMAvanceeModule.CurrentItem.VinsAlcoolsSelectionnes.GetValueOrDefault() && string.Equals(i.TypeMvtId, ParametreCst.MvtComptaMatType.VinsEtMoutsAlcoolHorsCapsule.GetDataValue())) ||
                (!aideDRMAvanceeModule.CurrentItem.ProduitsDerivesSelectionnes.GetValueOrDefault() && string.Equals(i.TypeMvtId, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue())) ||
                (!aideDRMAvanceeModule.CurrentItem.CapsulesSelectionnes.GetValueOrDefault() && string.Equals(i.TypeMvtId, ParametreCst.MvtComptaMatType.CapsuleCommerciale.GetDataValue())));
        }


        /// <summary>
        /// A monthly period switches on the printout based on the DRM history and asks for both
        /// pending and registered movements. Any other period only turns pending movements off and
        /// leaves MouvementsInscrits untouched. The output starts as Aucun and changes only when
        /// the CIEL label filter runs.
        /// </summary>
        private static void AppliquerFiltre(AideDRMAvanceeModule aideDRMAvanceeModule, ImpressionRegistreES impressionRegistreES,
                                                      out TypeFiltreLibelleCiel estFiltreLibCielSurMatierePremiere)
        {
            estFiltreLibCielSurMatierePremiere = TypeFiltreLibelleCiel.Aucun;

            #region Acquisition des donnees de la form de l'aide DRM
            if (aideDRMAvanceeModule.CurrentItem.PeriodeEditionMensuelle != null)
            {
                impressionRegistreES.ImpressionJustificatifBaseSurHistoDRM = true;
                impressionRegistreES.ImpressionRegistreCommun.MouvementsEnAttente = true;
                impressionRegistreES.ImpressionRegistreCommun.MouvementsInscrits = true;
            }
            else
            {
                impressionRegistreES.ImpressionRegistreCommun.MouvementsEnAttente = false;
            }

            // Enum codes are stored as their numeric values, the same form the monthly re-filter
            // in ImprimerRegistre compares against.
            foreach (CodeBaliseEnum codeBalise in aideDRMAvanceeModule.CurrentItem.ListeCodeBalise)
            {
                impressionRegistreES.ListeCodeBalise.Add(codeBalise.GetNumericValue());
            }

            //Alimentation du critère du registre sur les familles
            if (aideDRMAvanceeModule.CurrentItem.ListeFamille.Count > 0)
            {
                // Each chosen family becomes its VinAlcId. Families whose lookup fails or returns
                // nothing are skipped without stopping the loop.
                impressionRegistreES.SelectionAvanceeVinAlc = true;
                foreach (Guid famille in aideDRMAvanceeModule.CurrentItem.ListeFamille)
                {
                    BusinessResult<FamArt> famArtResult = aideDRMAvanceeModule.InstanceFor<FamArtUIService>().DonnerElement(famille);
                    if (aideDRMAvanceeModule.CheckBusinessResult(famArtResult) && famArtResult.Value != null)
                    {
                        impressionRegistreES.ListeVinAlcId.Add(famArtResult.Value.VinAlcId);
                    }
                }
            }

            //Alimentation du critère du registre sur le libellé CIEL
            if (aideDRMAvanceeModule.LibelleCIELVisibility == Visibility.Visible && !string.IsNullOrEmpty(aideDRMAvanceeModule.CurrentItem.LibelleCielId))
            {
                // Runs only while the CIEL field is visible, which means a Prodouane portal, and
                // only when a label is chosen. It may add more VinAlc ids to those taken from the
                // families.
                FiltrerSurLibelleCiel(aideDRMAvanceeModule, impressionRegistreES, out estFiltreLibCielSurMatierePremiere);
            }

            //Alimentation du critère du registre sur les articles
            if (aideDRMAvanceeModule.CurrentItem.ListeArticle.Count > 0)
            {
                foreach (EntityKey entityItem in aideDRMAvanceeModule.CurrentItem.ListeArticle)
                {
                    // Each article key must hold a Guid under "Id"; the cast throws
                    // InvalidCastException otherwise.
                    impressionRegistreES.ListePdtId.Add((Guid)entityItem["Id"]);
                }
            }

            // The box must hold a value: .Value on a null bool? throws InvalidOperationException,
            // unlike the GetValueOrDefault used in FiltrerIteration.
            impressionRegistreES.SelectionAvanceePdtDervive = aideDRMAvanceeModule.CurrentItem.ProduitsDerivesSelectionnes.Value;

            //Alimentation du critère du registre sur les numéros des capsules
            if (aideDRMAvanceeModule.CurrentItem.ListeCapsule.Count > 0)
            {
                // Chosen capsule ids are turned into capsule codes, and a lookup that fails is
                // skipped. With no capsules chosen, the advanced capsule selection is switched
                // off.
                impressionRegistreES.SelectionAvanceeCapsule = true;
                foreach (Guid capsuleId in aideDRMAvanceeModule.CurrentItem.ListeCapsule)
                {
                    var capsuleResult = aideDRMAvanceeModule.InstanceFor<CapsuleUIService>().DonnerElement(capsuleId);
                    if (aideDRMAvanceeModule.CheckBusinessResult(capsuleResult) && capsuleResult.Value != null)
                    {
                        impressionRegistreES.ListeCapsule.Add(capsuleResult.Value.Code);
                    }
                }
            }
            else
            {
                impressionRegistreES.SelectionAvanceeCapsule = false;
            }
            #endregion
        }

        /// <summary>
        /// Compares the chosen label with the Libelle of the CIEL entry coded MATPREMIERESALC, then
        /// with the one coded MATPREMIERESSPIRIT. Either match gives MatierePremiere, and no match
        /// gives Aucun. Codes and labels are compared case-insensitively. For example, a chosen
        /// label equal to the second entry's Libelle but not the first's still yields
        /// MatierePremiere.
        /// </summary>
        private static TypeFiltreLibelleCiel DeterminerTypeFiltreLibelleCiel(AideDRMAvanceeModule aideDRMAvanceeModule)
        {
            TypeFiltreLibelleCiel? typeFiltreLibCielSurMatierePremiere = null;

            var libelleCielResult = aideDRMAvanceeModule.InstanceFor<DRMDematLibelleCielUIService>().DonnerListe();
            aideDRMAvanceeModule.CheckBusinessResult(libelleCielResult);

            var libCielAlcoolPurAlim = libelleCielResult.Value.FirstOrDefault(e => string.Equals(e.Code, VinAlcLibelleFiscauxCst.MATPREMIERESALC, StringComparison.OrdinalIgnoreCase));
            if ((libCielAlcoolPurAlim != null) && string.Equals(libCielAlcoolPurAlim.Libelle, aideDRMAvanceeModule.CurrentItem.LibelleCielId, StringComparison.OrdinalIgnoreCase))
            {
                typeFiltreLibCielSurMatierePremiere = TypeFiltreLibelleCiel.MatierePremiere;
            }
            if (typeFiltreLibCielSurMatierePremiere == null)
            {
                var libCielAlcoolPurIndustriel = libelleCielResult.Value.FirstOrDefault(e => string.Equals(e.Code, VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT, StringComparison.OrdinalIgnoreCase));
                if ((libCielAlcoolPurIndustriel != null) && string.Equals(libCielAlcoolPurIndustriel.Libelle, aideDRMAvanceeModule.CurrentItem.LibelleCielId, StringComparison.OrdinalIgnoreCase))
                {
                    typeFiltreLibCielSurMatierePremiere = TypeFiltreLibelleCiel.MatierePremiere;
                }
            }
            if (typeFiltreLibCielSurMatierePremiere == null)
            {
                typeFiltreLibCielSurMatierePremiere = TypeFiltreLibelleCiel.Aucun;
            }

            return typeFiltreLibCielSurMatierePremiere.Value;
        }

        private static void FiltrerSurLibelleCiel(AideDRMAvanceeModule aideDRMAvanceeModule, ImpressionRegistreES impressionRegistreES, out TypeFiltreLibelleCiel typeFiltreLibCielSurMatierePremiere)
        {
            TypeFiltreLibelleCiel? estFiltreLibCielSurMatierePremiere = null;
            // Switched on before any load, so a failed family load still leaves the advanced
            // VinAlc selection on, with whatever family ids were already added.
            impressionRegistreES.SelectionAvanceeVinAlc = true;
            typeFiltreLibCielSurMatierePremiere = TypeFiltreLibelleCiel.Aucun;
            BusinessResult<IEnumerable<FamArt>> resultatChargementFamilles = aideDRMAvanceeModule.InstanceFor<FamArtUIService>().DonnerListe();
            if (!aideDRMAvanceeModule.CheckBusinessResult(resultatChargementFamilles) || resultatChargementFamilles.Value == null)
            {
                return;
            }

            BusinessResult<IEnumerable<DRMDematLibelleCiel>> libelleCielResult = null;
            // Each family's variant is kept when its CIEL label equals the chosen one. A
            // pure-alcohol tank variant is also kept when the chosen label is a raw-material
            // label. Contains stops a VinAlcId shared by several families from being added twice.
            foreach (FamArt famille in resultatChargementFamilles.Value)
            {
                var filtreLibCielSurMatierePremiere = false;
                //Résultat de la recherche de VinalcId
                BusinessResult<VinAlc> resultatChargementVinAlc = aideDRMAvanceeModule.InstanceFor<VinAlcUIService>().DonnerElement(famille.VinAlcId);
                // A failed variant load ends the method, leaving the output at Aucun and the list
                // with only the ids added so far.
                if (!aideDRMAvanceeModule.CheckBusinessResult(resultatChargementVinAlc))
                {
                    return;
                }

                // pour chaque variante si le libellé ciel n'est pas le libellé ciél à filtrer
                if (resultatChargementVinAlc.Value != null)
                {
                    if (!string.Equals(resultatChargementVinAlc.Value.DematLibelleCiel, aideDRMAvanceeModule.CurrentItem.LibelleCielId, StringComparison.OrdinalIgnoreCase))
                    {
                        if (libelleCielResult == null)
                        {
                            libelleCielResult = aideDRMAvanceeModule.InstanceFor<DRMDematLibelleCielUIService>().DonnerListe();
                            aideDRMAvanceeModule.CheckBusinessResult(libelleCielResult);
                        }

                        // Est-ce un libelleCiel spécial Matière premières ?
                        if (VinAlcRules.EstDematAlcoolPur(resultatChargementVinAlc.Value.DematLibelleFiscal, ParametreCst.TypeContenant.Cuve.GetDataValue()))
                        {
                            // The null-coalescing operator makes DeterminerTypeFiltreLibelleCiel
                            // run at most once per call, and only when a pure-alcohol variant with
                            // another label is met. Its answer is then reused for later families.
                            estFiltreLibCielSurMatierePremiere = estFiltreLibCielSurMatierePremiere ?? DeterminerTypeFiltreLibelleCiel(aideDRMAvanceeModule);
                            if (estFiltreLibCielSurMatierePremiere == TypeFiltreLibelleCiel.MatierePremiere)
                            {
                                filtreLibCielSurMatierePremiere = true;
                            }
                        }
                    }

                    //Si le libellé ciel correspond à la variante ou est un libellé ciel spécial Matière première
                    if ((string.Equals(resultatChargementVinAlc.Value.DematLibelleCiel, aideDRMAvanceeModule.CurrentItem.LibelleCielId, StringComparison.OrdinalIgnoreCase)
                        || filtreLibCielSurMatierePremiere) && !impressionRegistreES.ListeVinAlcId.Contains(famille.VinAlcId))
                    {
                        impressionRegistreES.ListeVinAlcId.Add(famille.VinAlcId);
                    }
                }
            }
            // If no determination was made, GetValueOrDefault returns the enum's zero value,
            // Aucun.
            typeFiltreLibCielSurMatierePremiere = estFiltreLibCielSurMatierePremiere.GetValueOrDefault();

        }

        /// <summary>
        /// Runs a chain of lookups: entity's SocieteId → billing company → accounting exercise
        /// containing dateDebut for that company's dossier code → register rows. Each result is
        /// merged into resultat, and a failure or a null value returns early with the empty list.
        /// The parameter is an IObjectProvider because only InstanceFor is used.
        /// </summary>
        private static BusinessResult<List<ImpressionMvtComptaMatDetail>> ChargerRegistreESIterations(IObjectProvider aideDRMAvanceeModule, ImpressionRegistreES impressionRegistreES, EntrFisc entrFisc, DateTime dateDebut)
        {
            //Resultat
            BusinessResult<List<ImpressionMvtComptaMatDetail>> resultat = new BusinessResult<List<ImpressionMvtComptaMatDetail>>();
            resultat.Value = new List<ImpressionMvtComptaMatDetail>();

            //Recherche de l'entreprise facturante
            BusinessResult businessResult;
            Lanlavik.GC.Common.Tiers.EntrepriseFacturante entrepriseFacturante = aideDRMAvanceeModule.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(entrFisc.SocieteId, out businessResult);
            resultat.Merge(businessResult);
            if (!resultat.IsSuccess || entrepriseFacturante == null)
            {
                return resultat;
            }

            //Recherche de l'exercice dont fait parti la date de début
            var exercicComptaResult = aideDRMAvanceeModule.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(entrepriseFacturante.Dossier.Code, dateDebut);
            resultat.Merge(exercicComptaResult);
            if (!resultat.IsSuccess || exercicComptaResult.Value == null)
            {
                return resultat;
            }

            //Consultation mouvement Registre ES
            resultat.Value = ServiceProviderHelper<IImpressionRegistreService>.Instance.ChargerRegistreESIterations(impressionRegistreES, exercicComptaResult.Value, true, out businessResult);
            resultat.Merge(businessResult);
            return resultat;
        }


        /// <summary>
        /// Determine le parametrage en fonction de la paramétrage des entreprises fiscales.
        /// </summary>
        /// <param name="paramEntrFisc">le paramétrage fiscal du dossier.</param>
        /// <param name="motifEditionDRM">le motifEditionDRM.</param>
        /// <returns>true s'il faut filtrer les codes balises de l'interpro, false si les codes balises ne sont pas filtrés.</returns>
        /// pas possible de filtrer les macro balises, d'où cette condition sur ces codes balises
        private static bool DonnerImprimerRegistreFiltrerCodeBalise2(ParamEntrFisc paramEntrFisc, MotifEditionDRM motifEditionDRM)
        {
            // For example, a demat entity on a portal other than Aucun or Prodouane printing
            // AccuseReception gives true. The same entity printing DRM gives false, and so does a
            // Prodouane entity printing an acknowledgment.
            return paramEntrFisc.EstDematDRM && (motifEditionDRM == MotifEditionDRM.AccuseReception) && paramEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.Aucun && paramEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.Prodouane;
        }

        /// <summary>
        /// Maps the three boxes to CODE_OUI or CODE_NON. Their .Value reads throw on null, and so
        /// do the DateDebut and DateFin .Value reads below. Fills the form title, the period label
        /// and the volume column titles for the report header.
        /// </summary>
        private static void AlimenterChampUnique(AideDRMAvanceeModule module)
        {
            //SC entre la checkbox cochée (true) = on affiche les balises et non (false) = on affiche pas les balises.
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZAfficherBalisesInterpro = module.CurrentItem.AfficherBalisesInterprof.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZDeriveAEditer = module.CurrentItem.ProduitsDerivesSelectionnes.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZCapsuleAEditer = module.CurrentItem.CapsulesSelectionnes.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;

            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = LanlavikApp.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ReleveDRM));

            module.ImpressionRegistreDataProvider.VolumeChoisi = module.CurrentItem.ImpressionRegistreCommun.Volumes;

            // The period resource is chosen from the two dates, and ChargerLibellePeriode then
            // formats the final label with the current culture.
            string titrePeriode = LanlavikApp.Instance.GetString(ImpressionRegistreRules.ChargerRessourcePeriode(module.CurrentItem.ImpressionRegistreCommun.DateDebut.Value, module.CurrentItem.ImpressionRegistreCommun.DateFin.Value));
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZPeriode = ImpressionRegistreRules.ChargerLibellePeriode(titrePeriode, module.CurrentItem.ImpressionRegistreCommun.DateDebut.Value, module.CurrentItem.ImpressionRegistreCommun.DateFin.Value, CultureInfo.CurrentCulture);
            var volume = ImpressionRegistreRules.ChargerRessourceVolume(module.CurrentItem.ImpressionRegistreCommun.Volumes);
            // The entered and exited column titles share one unit name, placed into their resource
            // templates with the invariant culture.
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreColonneVolumeEntre = string.Format(CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.VolumeEntreForm"), LanlavikApp.Instance.GetString(volume));
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreColonneVolumeSorti = string.Format(CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.VolumeSortieForm"), LanlavikApp.Instance.GetString(volume));
            module.ImpressionRegistreDataProvider.InfoChampUniqueRG.InfoBase.EntrFiscId = module.CurrentItem.EntrFisc.Id;
        }

        #region Méthodes privées

        /// <summary>
        /// Vérifier si le dossier possède des familles de type Vin et des familles de type Alcool avec des droits taxes.
        /// </summary>
        /// <returns>true si le dossier possède des familles de type Vin et des familles de type Alcool avec des droits taxes, false sinon.</returns>
        private bool VerifierSiDossierPossedeFamilleVinEtAlcoolAvecDroitsTaxes()
        {
            //Récupération des variantes (VinAlc) du dossier
            BusinessResult<IEnumerable<VinAlc>> variantesResult = this.InstanceFor<VinAlcUIService>().DonnerListe();
            // A failed variant load counts as no taxed variant, which hides the volumes.
            if (!this.CheckBusinessResult(variantesResult))
            {
                return false;
            }

            //Récupération des variantes de type vin et alcool
            if (variantesResult.Value != null && !variantesResult.Value.IsNullOrEmpty())
            {
                foreach (VinAlc variante in variantesResult.Value)
                {
                    //Si le dossier possède des droitsTaxes paramétrés dans les variantes typés Vin ou Alcool et ayant des taux de droit taxes paramétrés correspondant à ceux de la variante, sinon la comptabilisation n'est pas prise en compte.
                    if (variante.DroitsTaxes != null && !variante.DroitsTaxes.IsNullOrEmpty())
                    {
                        foreach (DroitsTaxesDouane droitsTaxesOriginal in variante.DroitsTaxes)
                        {
                            // Obsolete rates are purged as of DateTime.Now on the object DeepCopy
                            // returns, and only the rates left after that are examined.
                            DroitsTaxesDouane droitsTaxesTemporaire = droitsTaxesOriginal.DeepCopy();

                            DroitsTaxesDouaneRules.PurgerTauxObsolete(droitsTaxesTemporaire, DateTime.Now);

                            foreach (DroitsTaxesDouaneTaux taux in droitsTaxesTemporaire.Taux)
                            {
                                // The first remaining rate whose base is VinsDeclasses, Droits or
                                // ParticipationCoop returns true; one such rate in any variant is
                                // enough. A variant whose only current rates have other bases does
                                // not count.
                                if ((taux.DroitsTaxesDouaneBaseId == ParametreCst.DroitsTaxesDouaneBaseEnum.VinsDeclasses.GetDataValue())
                                    || (taux.DroitsTaxesDouaneBaseId == ParametreCst.DroitsTaxesDouaneBaseEnum.Droits.GetDataValue())
                                    || (taux.DroitsTaxesDouaneBaseId == ParametreCst.DroitsTaxesDouaneBaseEnum.ParticipationCoop.GetDataValue()))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Implémentation de IDematerialisationProvider

        /// <inheritdoc />
        public BusinessResult<Millesime> DonnerMillesime(Guid millesimeId)
        {
            // These members answer the tag-filling rules, to which the module passes itself. Most
            // of them pass straight through to the matching UI service.
            return this.InstanceFor<MillesimeUIService>().DonnerElement(millesimeId);
        }

        /// <inheritdoc />
        public BusinessResult<DRM> DonnerDRM(Guid dRMId)
        {
            return this.InstanceFor<DRMUIService>().DonnerElement(dRMId);
        }

        /// <inheritdoc />
        public BusinessResult<Pays> DonnerPaysOrigine(string paysId)
        {
            // The country service reports errors through an out parameter, so its value and result
            // are wrapped into a single BusinessResult, the shape the other members return.
            var businessResultPays = new BusinessResult<Pays> { Value = this.CommonDataProvider.PaysUIService.DonnerElement(paysId, out var businessResult) };
            businessResultPays.Merge(businessResult);
            return businessResultPays;
        }

        /// <inheritdoc />
        public BusinessResult<string> DonnerProduitLibelle(Guid produitId)
        {
            // Errors from the product load are merged in. Value stays null when no product is
            // found, and is the short label otherwise.
            BusinessResult<string> result = new BusinessResult<string>();
            BusinessResult<Produit> produitResult = this.InstanceFor<ProduitUIService>().DonnerElement(produitId);
            result.Merge(produitResult);
            if (produitResult.Value != null)
            {
                result.Value = produitResult.Value.LibCourt;
            }

            return result;
        }

        /// <inheritdoc />
        public BusinessResult<string> DonnerProduitCode(Guid produitId)
        {
            // Same as DonnerProduitLibelle, but it returns the product's Code instead of its short
            // label.
            BusinessResult<string> result = new BusinessResult<string>();
            BusinessResult<Produit> produitResult = this.InstanceFor<ProduitUIService>().DonnerElement(produitId);
            result.Merge(produitResult);
            if (produitResult.Value != null)
            {
                result.Value = produitResult.Value.Code;
            }

            return result;
        }

        /// <inheritdoc />
        public BusinessResult<ProduitDerive> DonnerProduitDerive(string produitDeriveId)
        {
            return this.InstanceFor<ProduitDeriveUIService>().DonnerElement(produitDeriveId);
        }

        /// <inheritdoc />
        public BusinessResult<TypeVinAlc> DonnerTypeVinAlc(int typeVinAlcId)
        {
            return this.InstanceFor<TypeVinAlcUIService>().DonnerElement(typeVinAlcId);
        }

        /// <inheritdoc />
        public BusinessResult<INAOAppellation> DonnerINAOAppellation(int iNAOAppellationId)
        {
            return this.InstanceFor<INAOAppellationUIService>().DonnerElement(iNAOAppellationId);
        }

        /// <inheritdoc />
        public BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId)
        {
            return this.InstanceFor<INAODenominationUIService>().DonnerElement(iNAODenominationId);
        }

        /// <inheritdoc />
        public BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId)
        {
            return this.InstanceFor<INAOProduitUIService>().DonnerElement(iNAOProduitId);
        }

        #endregion
    }
}
