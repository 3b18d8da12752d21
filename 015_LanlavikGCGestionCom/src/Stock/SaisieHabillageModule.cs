/*
 * Runs the entry screen for Habillage stock documents, each shown as a HabillageUI that pairs a
 * Habillage with a NomencConso consumption whose lines share their ids with the habillage details.
 * The constructor hooks property-change and validation handlers, loads reference data and stock
 * parameters, then calls Manager.Add to open a blank document. Beyond direct entry, a document can
 * start from a MisesBt or from a manufacturing order. A MisesBt yields one HabillageUI per detail,
 * kept in habillagesImporte and walked step by step through EtapeMiseInd. A manufacturing order
 * yields HabillageOrdre. HabillageUIViewInstance_SetDefaultValues reads EstDepuisMiseBt,
 * EtapeMiseInd and HabillageOrdre on every Manager.Add, so they must be set before Add is called.
 * Saving goes through Manager_SaveExecuted and SauverHabillage, which drop empty lines, call
 * IHabillageService, reload the result, refresh the navigation list and clear caches.
 */
using static Lanlavik.ApplicationResources;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.GestionCommerciale.PrixRevient;
using Lanlavik.GC.Common.Impressions;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Stock.SaisieHabillage;
using Lanlavik.GC.Menus;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Produit = Lanlavik.GC.GestionCom.Produits.Produit;
using Lanlavik.GC.ComptaMat.Parametre.Services;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using static Lanlavik.GC.GestionCom.VisibiliteGestionCom;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle.Services;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Entities.Services;
using Lanlavik.GC.GestionCom.Produits.Services;
using System.Reflection;
using Lanlavik.GC.Cuverie.UIEntities.Inventaire;
using IdentifiantsFonctionnalites = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites;
using Lanlavik.GC.GestionCom.Tiers.Services;
using ProduitUIService = Lanlavik.GC.GestionCom.Produits.ProduitUIService;
using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client; // Client alone reads the namespace Lanlavik.GC.GestionCom.Client
    /// <summary>
    /// Module de saisie d'un Habillage.
    /// </summary>
    public partial class SaisieHabillageModule : SaisieMetierUIItemModule<HabillageUI, HabillageUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, INomencConsoView, IHabillageRulesDataProvider
    {
        #region Constantes

        /// <summary>
        /// Nom du fichier de ressource de la forme
        /// </summary>
        private const string HABILLAGEFORM_RESX = "GestionCom.Stock.SaisieHabillageForm";

        #endregion

        #region Variables

        /// <summary>
        /// Set by ChargerParametres: true when there are no stock settings, or when tire-bouché
        /// stock is managed but not at article level.
        /// </summary>
        public bool ParamGeneralHabillageTireBouche = false;

        /// <summary>
        /// Taken from EstAppliFrance in ChargerParametres; it drives AppositionVisibiliteGlobale
        /// and whether the capsule command can run.
        /// </summary>
        public bool GestionApposition;

        /// <summary>
        /// MisesBt loaded by SaisieDepuisMiseBt; EtapeLibelle reads its Details count as the total
        /// number of steps, so it must be loaded before EtapeMiseInd reaches 1.
        /// </summary>
        private MisesBt misesBtImportee = null;

        /// <summary>
        /// One HabillageUI per MisesBt detail, where index i holds step i+1. SaisieDepuisMiseBt
        /// fills it, each step change stores a deep copy of the screen back into it, and
        /// SauverHabillage prunes it and saves every remaining entry.
        /// </summary>
        List<HabillageUI> habillagesImporte = null;

        /// <summary>
        /// Backing field of HabillageOrdre.
        /// </summary>
        private HabillageUI _habillageOrdre = null;

        /// <summary>
        /// Read from the stock parameter service in SaisieDepuisMiseBt. When false, the warning
        /// page (step 0) is skipped. When true and NePlusVoirMsg is ticked, AllerEtapeSuivante
        /// stores false so the warning is not shown again.
        /// </summary>
        private bool EstAvertMiseBtVisible;

        #endregion

        #region Propriétés


        #region ImprimerHabillageCommandProperty

        /// <summary>
        /// Binds the print command: execution is ImprimerHabillageCommandProperty_Execute and
        /// availability is ImprimerCommandProperty_CanExecute.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<HabillageUI>>.ViewCommandProperty<SaisieHabillageModule> ImprimerHabillageCommandProperty =
            new ViewBase<ItemOfEntity<HabillageUI>>.ViewCommandProperty<SaisieHabillageModule>("ImprimerHabillageCommand",
                                                                                            new EventHandler<ViewCommandExecutedEventArgs<SaisieHabillageModule>>(ImprimerHabillageCommandProperty_Execute),
                                                                                            new EventHandler<ViewCommandCanExecuteEventArgs<SaisieHabillageModule>>(ImprimerCommandProperty_CanExecute));

        /// <summary>
        /// Printing needs export access and either a saved number or an edit state other than
        /// Added. Example: a fresh document has NrPiece 0 and state Added, so print stays disabled
        /// until its first save assigns a number.
        /// </summary>
        private static void ImprimerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieHabillageModule> e)
        {
            e.CanExecute = e.EntityView.EstImpressionExportAccessible && ((e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Habillage != null && e.EntityView.CurrentItem.Habillage.NrPiece != 0) || e.EntityView.EditState != Lanlavik.Data.EditState.Added);
        }

        /// <summary>
        /// Checks the edition right, saves first when the document is recordable, loads the
        /// print-only fields, and computes the cost of the first used product. That cost is passed
        /// to ImpressionHabillage.Imprimer.
        /// </summary>
        private static void ImprimerHabillageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHabillageModule> e)
        {
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockHabillageEdition))
            {
                // Stays true when there is nothing to record, so an already saved document prints
                // without another save.
                bool recordOk = true;

                // Certains champs utilisés dans l'impression ne sont pas personnalisables,
                // lors de l'impression, le document est enregistré s'il le faut
                if (e.EntityView.IsRecordable)
                {
                    // The default save raises Manager_SaveExecuted and so SauverHabillage; a false
                    // result stops printing entirely.
                    recordOk = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
                }
                if (recordOk)
                {
                    // The unique fields are loaded by Habillage.Id, which is the stored id once
                    // the save above has run.
                    BusinessResult<ImpressionHabillageChampsUniques> resChampsUniques = ServiceModel.ServiceProviderHelper<IImpressionHabillageService>.Instance.ChargerChampsUniques(e.EntityView.CurrentEntity.Habillage.Id);
                    if (e.EntityView.CheckBusinessResult(resChampsUniques))
                    {
                        // A null value means nothing is printed, with no message raised here.
                        if (resChampsUniques.Value != null)
                        {
                            // The using block disposes the print object once Imprimer returns.
                            using (ImpressionHabillage impHabillage = new ImpressionHabillage())
                            {
                                // Stays 0 when no detail has a used product, when the stock
                                // settings are missing, or when any lookup fails.
                                double prixRevientProduitUtilise = 0;

                                // Only the first detail that has a ProduitUtiliseId is priced;
                                // later details do not affect the printed cost.
                                HabillageDetail habillageDetailPremierProduitUtilise = e.EntityView.CurrentEntity.Habillage.Detail.Where(detail => !detail.ProduitUtiliseId.IsNullOrEmpty()).FirstOrDefault();
                                if (habillageDetailPremierProduitUtilise != null)
                                {
                                    // The stock settings pick the pricing path below.
                                    BusinessResult<ParamStock> resParamStock = e.EntityView.InstanceFor<ParamStockUIService>().DonnerElement();
                                    if (e.EntityView.CheckBusinessResult(resParamStock))
                                    {
                                        if (resParamStock.Value != null)
                                        {
                                            // With stock valuation on and TypeValFabrication set
                                            // to RevientProduitFini, the cost comes from
                                            // HabillageRules.DonnerPrixRevient. Otherwise it is
                                            // the PMPA, which needs the product, its family and,
                                            // if the family has one, its VinAlc.
                                            if (resParamStock.Value.ValorisationStock && resParamStock.Value.TypeValFabrication == StockCst.TypeValFabricationEnum.RevientProduitFini)
                                            {
                                                BusinessResult<double> resPR = HabillageRules.DonnerPrixRevient(habillageDetailPremierProduitUtilise, e.EntityView.CurrentItem.Habillage.DepotId, e.EntityView.CurrentItem.Habillage.SocieteId, e.EntityView);
                                                if (e.EntityView.CheckBusinessResult(resPR))
                                                {
                                                    prixRevientProduitUtilise = resPR.Value;
                                                }
                                            }
                                            else
                                            {
                                                BusinessResult brTransition;
                                                // brTransition is reused as the out result of each
                                                // of the three lookups, and is checked after each
                                                // one.
                                                Produit produit = e.EntityView.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(habillageDetailPremierProduitUtilise.ProduitUtiliseId, out brTransition);
                                                if (e.EntityView.CheckBusinessResult(brTransition) && produit != null)
                                                {
                                                    // The product must carry a family id, because
                                                    // FamPdtId.Value throws when it is null.
                                                    FamArt famArt = e.EntityView.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out brTransition);
                                                    if (e.EntityView.CheckBusinessResult(brTransition))
                                                    {
                                                        // VinAlc stays null for families without a VinAlcId
                                                        // and is passed to RecupererPMPA as null.
                                                        VinAlc vinAlc = null;
                                                        if (!famArt.VinAlcId.IsNullOrEmpty())
                                                        {
                                                            vinAlc = e.EntityView.InstanceFor<VinAlcUIService>().DonnerElement(famArt.VinAlcId, out brTransition);
                                                            e.EntityView.CheckBusinessResult(brTransition);
                                                        }

                                                        // The PMPA is read for the used product's depot,
                                                        // company, packaging, vintage and cuvée, with
                                                        // EtatFiscalLogeCode.Aucun as the fiscal state.
                                                        prixRevientProduitUtilise = PrixRevientUIService.RecupererPMPA(habillageDetailPremierProduitUtilise.ProduitUtiliseId,
                                                                                                                       e.EntityView.CurrentItem.Habillage.DepotId,
                                                                                                                       e.EntityView.CurrentItem.Habillage.SocieteId,
                                                                                                                       habillageDetailPremierProduitUtilise.CondiUtiliseId,
                                                                                                                       habillageDetailPremierProduitUtilise.MillesimeUtiliseId,
                                                                                                                       habillageDetailPremierProduitUtilise.CuveeUtiliseId,
                                                                                                                       ParametreCst.EtatFiscalLogeCode.Aucun,
                                                                                                                       produit,
                                                                                                                       famArt,
                                                                                                                       vinAlc);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                //// Dans tous les autres cas le prixRevientProduitUtilise = 0
                                e.EntityView.CheckBusinessResult(impHabillage.Imprimer(e.EntityView.CurrentEntity.Habillage.Id, resChampsUniques.Value, prixRevientProduitUtilise));
                            }
                        }
                    }
                }
            }
        }
        

        #endregion

        #region ImprimerHabillageCommand

        /// <summary>
        /// Returns the command instance registered through ImprimerHabillageCommandProperty, for
        /// binding in the view.
        /// </summary>
        public ViewCommand ImprimerHabillageCommand
        {
            get { return this.GetValue(ImprimerHabillageCommandProperty); }
        }

        #endregion

        #region Commandes des étapes

        /// <summary>
        /// The step commands are connected to their handlers in Manager_NeedCommandBindings, not at
        /// declaration.
        /// </summary>
        public static RoutedCommand EtapeSuivanteCommand = new RoutedCommand("EtapeSuivante", typeof(SaisieHabillageModule));

        public static RoutedCommand EtapePrecedenteCommand = new RoutedCommand("EtapePrecedente", typeof(SaisieHabillageModule));

        public static RoutedCommand EtapeTerminerCommand = new RoutedCommand("EtapeTerminer", typeof(SaisieHabillageModule));

        /// <summary>
        /// Executes by forwarding to GestCmdRouteesInterop.SaisieCapsulesCommand, and is available
        /// only when apposition is managed.
        /// </summary>
        public static RoutedCommand FicheCapsuleCommand = new RoutedCommand("FicheCapsule", typeof(SaisieHabillageModule));

        #endregion

        #region Endpoints

        /// <summary>
        /// Gets le code de la fonctionnalité de consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockHabillageConsultation;
            }
        }

        /// <summary>
        /// Gets le code de la fonctionnalité de création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockHabillageCreation;
            }
        }

        /// <summary>
        /// Gets le code de la fonctionnalité de modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockHabillageModification;
            }
        }

        /// <summary>
        /// Gets le code de la fonctionnalité de suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockHabillageSuppression;
            }
        }

        /// <summary>
        /// Gets le code de la fonctionnalité d'édition.
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockHabillageEdition;
            }
        }
        #endregion

        /// <summary>
        /// Gets le fournisseur de données des paramètres de comptabilité matières.
        /// </summary>
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            // Each read resolves the provider again through InstanceFor; nothing is cached in the
            // module.
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        public ProduitDataProvider ProduitDataProvider
        {
            get { return InstanceFor<ProduitDataProvider>(); }
        }

        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }

        public TiersDataProvider TiersDataProvider
        {
            get { return InstanceFor<TiersDataProvider>(); }
        }

        public InteropDataProvider InteropDataProvider
        {
            get { return InstanceFor<InteropDataProvider>(); }
        }

        /// <summary>
        /// Returns the piece number of the document being entered, used by the base entry module.
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            get
            {
                // Returns 0 while no Habillage is attached. Otherwise NrPiece.Value requires the
                // number to have a value.
                if (CurrentItem.Habillage == null)
                {
                    return 0;
                }
                return CurrentItem.Habillage.NrPiece.Value;
            }
        }

        /// <summary>
        /// Marks this entry as the Habillage movement type for the shared entry base class.
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.Habillage;
            }
        }

        protected override GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // SocieteId is null when there is no current habillage, so the window state is
                // then stored without a company.
                return new GC.Common.EtatFenetre
                {
                    FenetreId = CommonCst.Fenetre.SaisieHabillage,
                    SocieteId = (CurrentItem != null && CurrentItem.Habillage != null ? (Guid?)CurrentItem.Habillage.SocieteId : null)
                };
            }
        }

        /// <summary>
        /// Evénement déclenché lorsque la propriété 'SocieteId' de l'entité 'Habillage' a changé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EtatFenetreSocieteIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid> e)
        {
            // Keeps the stored window state in step with the company chosen on the document.
            TraiterModifSocietePourEtatFenetre(e.CurrentValue);
        }

        private GestionComDataProvider GestionComDataProvider
        {
            get { return InstanceFor<GestionComDataProvider>(); }
        }

        /// <summary>
        /// Each read calls the settings service and throws on a failed result. SauverHabillage and
        /// InitialiserConso read it several times in one call, and each read goes through
        /// DonnerElement again.
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult res;
                ParamStock paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out res);
                ThrowBusinessResult(res);

                return paramStock;
            }
        }

        /// <summary>
        /// Reset to StockCst.AppositionModeCode.SansApposition by ChargerParametres.
        /// </summary>
        public string AppositionModeParDefaut { get; set; }

        public bool SyntheseExpanded { get; set; }

        /// <summary>
        /// Marked DependOnUICulture so the title is read again when the UI culture changes.
        /// </summary>
        [DependOnUICulture]
        public static string TitreFenetre
        {
            get
            {
                // The France variant of the application and every other variant use two different
                // resource titles.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.FormTitle");
                }
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.FormTitleNonFrance");
            }
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// The order of steps matters. Handlers are attached first, reference data is registered
        /// and loaded, then ChargerParametres reads ParamStock, the navigation list is configured,
        /// and only then does Manager.Add create the first document through SetDefaultValues.
        /// </summary>
        public SaisieHabillageModule()
            : base(true)
        {
            // Gives the first save attempt from a MisesBt one pass that is stopped on validation
            // errors; see EnregistrerDepuisMiseBt.
            _premierTestEnregistrementDepuisMiseBt = true;
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            // Runs for each new HabillageUI that Manager.Add creates, and picks its contents from
            // the current mode.
            HabillageUIView.HabillageUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<HabillageUI, HabillageUIView>>(HabillageUIViewInstance_SetDefaultValues);
            HabillageView.DepotIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid>>(DepotIdProperty_Changed);
            // SocieteIdProperty gets two handlers. This one pushes the company into the
            // consumption, and the one at the end of this block updates the window state.
            HabillageView.SocieteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid>>(SocieteIdProperty_Changed);
            // Copies the supplies of a validated consumption line into the matching habillage
            // detail.
            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView>>(NomencConsoLigneViewInstance_Validating);
            NomencConsoLigneView.NomencIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(NomencIdProperty_Changed);
            NomencConsoLigneView.ClientIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(ClientIdProperty_Changed);
            HabillageView.SocieteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid>>(EtatFenetreSocieteIdProperty_Changed);

            // Account visibility settings are loaded before the other reference data.
            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.CompteComptableArticle);
            // Cached requests are emptied before the three services register what they need, so
            // ChargerDonneesRef loads exactly those in one pass.
            GestionComDataProvider.ViderRequetesCacheListe();
            StockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            StockDataProvider.ParamStockUIService.AjouterRequeteCache(GestionComDataProvider);
            StockDataProvider.AppositionModeUIService.AjouterDonneesRefACharger(GestionComDataProvider);

            BusinessResult res;
            // Registration above must come first, since this call loads only what has been
            // registered.
            GestionComDataProvider.ChargerDonneesRef(out res);
            // A failed load throws from the constructor, so no module is built.
            if (!res.IsSuccess)
            {
                ThrowBusinessResult(res);
            }

            // Needs the parameters loaded just above, because it reads ParamStock.
            ChargerParametres();

            // Bindings are supplied when the manager asks for them, through
            // Manager_NeedCommandBindings.
            Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);

            SyntheseExpanded = false;
            // Limits the navigation list to Habillage movements and gives it the form's resource
            // label.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie.Habillage;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString(HABILLAGEFORM_RESX + ".Commentaire");
            // Selecting an entry in the list loads that document; OnNeedSelection marks the entry
            // matching the open document.
            Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
            Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);

            // Opens a blank document; no import mode is active yet, so SetDefaultValues only
            // creates an empty Habillage.
            Manager.Add();
        }

        /// <summary>
        /// Reset to true by BeginEdit. The first call to EnregistrerDepuisMiseBt that meets error
        /// violations sets it false and returns without saving, and a second call then saves
        /// anyway.
        /// </summary>
        private bool _premierTestEnregistrementDepuisMiseBt;

        /// <summary>
        /// Evenement déclenché après modification du client.
        /// </summary>
        /// <remarks>Permet d'intercepter un changement de client.</remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // Acts only while the consumption line is being edited, so the client of a line being
            // loaded is not copied.
            if (e.EntityView.IsEditing)
            {
                // Needs a module, a current item and a current detail; the detail is reached
                // through CurrentItem.Habillage, which is not checked here.
                if (e.EntityView.Module != null && (e.EntityView.Module as SaisieHabillageModule).CurrentItem != null && (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem != null)
                {
                    // The detail is written only when the ids differ.
                    if (!GuidHelper.IsEqual((e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.ClientId, e.EntityView.ClientId))
                    {
                        (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.ClientId = e.EntityView.ClientId;
                    }
                }
            }
        }

        /// <summary>
        /// Evenement déclenché après modification du modèle de nomenclature.
        /// </summary>
        /// <remarks>Permet de forcer la modif du modèle de nomenclaturedu détail d'habillage.</remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // Acts only during editing and copies the line's NomencId into NomencHabilleId on the
            // current detail when they differ.
            if (e.EntityView.IsEditing)
            {
                if (e.EntityView.Module != null && (e.EntityView.Module as SaisieHabillageModule).CurrentItem != null && (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem != null)
                {
                    if (!GuidHelper.IsEqual((e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.NomencHabilleId, e.EntityView.NomencId))
                    {
                        (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.NomencHabilleId = e.EntityView.NomencId;
                    }
                }
            }
        }

        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid> e)
        {
            // Only changes made while editing reach the consumption. Guid.Empty is passed as the
            // line id along with the new company.
            if (CurrentItem.Habillage.IsEditing)
            {
                CurrentItem.Consommation.NotifierDonneeModifiee(Guid.Empty, NomencConsoEnum.DonneeModifiee.Societe, societeId: CurrentItem.Habillage.SocieteId);
            }
        }

        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid> e)
        {
            // Same rule as the company: while editing, the consumption is told the new depot.
            if (CurrentItem.Habillage.IsEditing)
            {
                CurrentItem.Consommation.NotifierDonneeModifiee(Guid.Empty, NomencConsoEnum.DonneeModifiee.Depot, depotId: CurrentItem.Habillage.DepotId);
            }
        }

        /// <summary>
        /// Once a consumption line validates without child errors during editing, the current
        /// detail's supplies are rebuilt from it. Example: a line with 3 supplies and a detail with
        /// 5 leaves the detail with exactly those 3.
        /// </summary>
        void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            if (!e.IsChildInError)
            {
                if (e.EntityView.IsEditing)
                {
                    // A supply row left in editing is cancelled before the list is cleared.
                    if ((e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.CurrentItem != null && (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.CurrentItem.IsEditing)
                    {
                        (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.CurrentItem.CancelEdit();
                    }

                    // Clearing first means the detail never keeps a supply that is absent from the
                    // consumption line.
                    if ((e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.Count != 0)
                    {
                        (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.Clear();
                    }


                    foreach (NomencConsoFournitureView fournitureNomenc in e.EntityView.Fourniture)
                    {
                        // Each new supply is edited between BeginEdit and EndEdit, so its fields
                        // are committed together.
                        HabillageFournitureView fournitureHab = (e.EntityView.Module as SaisieHabillageModule).CurrentItem.Habillage.Detail.CurrentItem.Fourniture.Add();
                        fournitureHab.BeginEdit();
                        if (!GuidHelper.IsEqual(fournitureHab.ProduitId, fournitureNomenc.ProduitId))
                        {
                            fournitureHab.ProduitId = fournitureNomenc.ProduitId;
                        }
                        if (fournitureHab.Qt != fournitureNomenc.Qt)
                        {
                            fournitureHab.Qt = fournitureNomenc.Qt;
                        }
                        if (fournitureHab.Pmpa != fournitureNomenc.Pmpa)
                        {
                            fournitureHab.Pmpa = fournitureNomenc.Pmpa;
                        }
                        if (fournitureHab.QtDispo != fournitureNomenc.QtDispo)
                        {
                            fournitureHab.QtDispo = fournitureNomenc.QtDispo;
                        }

                        // Unlike the other fields, the stock unit is assigned without an equality
                        // check.
                        fournitureHab.UniteStockId = fournitureNomenc.UniteStockId;
               
                        if (!GuidHelper.IsEqual(fournitureHab.LotId, fournitureNomenc.LotId))
                        {
                            fournitureHab.LotId = fournitureNomenc.LotId;
                        }
                        // The supply id is copied too, so each habillage supply carries the id of
                        // its consumption supply, as in TransfererEntiteVersUIEntite.
                        if (!GuidHelper.IsEqual(fournitureHab.Id, fournitureNomenc.Id))
                        {
                            fournitureHab.Id = fournitureNomenc.Id;
                        }

                        if (!GuidHelper.IsEqual(fournitureHab.FournisseurId, fournitureNomenc.FournisseurId))
                        {
                            fournitureHab.FournisseurId = fournitureNomenc.FournisseurId;
                        }

                        if (!GuidHelper.IsEqual(fournitureHab.DepotId, fournitureNomenc.DepotId))
                        {
                            fournitureHab.DepotId = fournitureNomenc.DepotId;
                        }
                        if (!GuidHelper.IsEqual(fournitureHab.EmplacementId, fournitureNomenc.EmplacementId))
                        {
                            fournitureHab.EmplacementId = fournitureNomenc.EmplacementId;
                        }
        
                        fournitureHab.EndEdit();
                    }
                }
            }

        }

        private void HabillageUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<HabillageUI, HabillageUIView> e)
        {
            // This block always leaves a Habillage in place: one is created when none exists,
            // whatever the mode.
            if (e.NewEntity.Habillage == null || !EstDepuisMiseBt)
            {
                if (e.NewEntity.Habillage == null)
                {
                    e.NewEntity.Habillage = new Habillage();
                }
            }

            if (EstDepuisMiseBt)
            {
                // Step i copies import i-1 (step 2 copies habillagesImporte[1]). Step 0 only takes
                // the first import's date for the warning page. IsRecordable lets the copied
                // document be saved without user edits.
                if (EtapeMiseInd > 0)
                {
                    e.IsRecordable = true;
                    // The deep copy keeps screen edits out of the stored import until the step is
                    // left, when the screen is copied back.
                    e.NewEntity.Habillage = (Habillage)habillagesImporte[EtapeMiseInd - 1].Habillage.DeepCopy();
                    e.NewEntity.Consommation = (NomencConso)habillagesImporte[EtapeMiseInd - 1].Consommation.DeepCopy();
                }
                else
                {
                    //// On récupère une date pour iniitaliser la saisie
                    e.NewEntity.Habillage.Dt = habillagesImporte[0].Habillage.Dt;
                }
            }

            // Checked after the MisesBt case, so an order overrides it if both are set. Navigation
            // and a successful save clear HabillageOrdre again.
            if (HabillageOrdre != null)
            {
                e.IsRecordable = true;
                e.NewEntity.Habillage = (Habillage)HabillageOrdre.Habillage.DeepCopy();
                e.NewEntity.Consommation = (NomencConso)HabillageOrdre.Consommation.DeepCopy();
            }
        }

        /// <summary>
        /// Switches the module into step-by-step entry for a MisesBt. The open document is
        /// cancelled or saved first, the layout changes, and one HabillageUI is built per MisesBt
        /// detail. Manager.Add then shows either the warning page or step 1 directly.
        /// </summary>
        public void SaisieDepuisMiseBt(Guid miseBtId)
        {
            BusinessResult br;
            // Whether the warning page is shown comes from the stock settings service.
            EstAvertMiseBtVisible = ServiceProviderHelper<IParamStockService>.Instance.VoirMsgMiseBtHabillage(out br);
            CheckBusinessResult(br);

            if (EstAvertMiseBtVisible)
            {
                // The "do not show again" box starts unticked each time the warning is shown.
                NePlusVoirMsg = false;
            }



            // Stays true when nothing is being edited, so the import goes ahead directly.
            bool saveExecuted = true;
            if (IsEditing)
            {
                // Treats the open document as empty when it has no number and either no detail, or
                // one detail with QtHabille 0. Such a document is cancelled instead of saved.
                // Example: one detail with QtHabille 12 is saved first.
                if ((CurrentItem.Habillage.NrPiece == 0 && CurrentItem.Habillage.Detail.Count <= 1)
                    && ((CurrentItem.Habillage.Detail.Count != 1) || (CurrentItem.Habillage.Detail[0].QtHabille == 0)))
                {
                    EstDepuisMiseBt = true;

                    Manager.CancelExecutedDefault(this);

                    // If cancelling leaves no current item, a blank HabillageUI is set.
                    if (CurrentItem == null)
                    {
                        CurrentEntity = new HabillageUI();
                    }
                }
                else
                {
                    // A failed save leaves saveExecuted false, so the module keeps its layout and
                    // nothing is imported.
                    saveExecuted = Manager.SaveExecutedDefault(this);
                }
            }

            if (saveExecuted)
            {
                // Wizard layout: warning tab shown, habillage tab hidden, navigator locked, master
                // list hidden, step buttons and assistant shown. ChargerParametres sets the
                // opposite.
                TabAvertissementVisibilite = Visibility.Visible;
                TabHabillageVisibilite = Visibility.Collapsed;
                NavigateurRightType = RightType.Lock;
                MasterVisibilite = Visibility.Collapsed;
                BtnEtapeSuivantVisibilite = Visibility.Visible;
                BtnEtapePrecedentVisibilite = Visibility.Visible;
                BtnEtapeTerminerVisibilite = Visibility.Visible;
                AssistantVisibilite = Visibility.Visible;

                EstDepuisMiseBt = true;

                BusinessResult br2;
                List<ContenuListe> listeSource;
                // Violations on loading the MisesBt throw before any import is built.
                this.misesBtImportee = ServiceProviderHelper<IMisesBtService>.Instance.ChargerParId(miseBtId, out listeSource, out br2);
                if (br2.HasViolations())
                {
                    ThrowBusinessResult(br2);
                }

                // A new list is made on each call, so an earlier import is dropped.
                this.habillagesImporte = new List<HabillageUI>();

                // Each MisesBt detail becomes one single-line habillage. The header comes from the
                // MisesBt date, company and depot of obtained wine. Used and dressed quantities
                // both equal the bottled quantity, and apposition is set to none.
                foreach (MisesBtDetails miseBtDetails in this.misesBtImportee.Details)
                {
                    HabillageUI unHabillage = new HabillageUI();
                    this.habillagesImporte.Add(unHabillage);

                    unHabillage.Id = Guid.NewGuid();
                    unHabillage.Habillage.Dt = misesBtImportee.Dt;
                    unHabillage.Habillage.Dt = misesBtImportee.Dt;
                    unHabillage.Habillage.SocieteId = misesBtImportee.SocieteId;
                    unHabillage.Habillage.DepotId = misesBtImportee.VinObtenuDepotId;
                    // The comment names the source MisesBt by its piece number.
                    unHabillage.Habillage.Commentaire = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.HabillageDepuisMise", misesBtImportee.NrPiece);

                    HabillageDetail habDetail = new HabillageDetail();
                    unHabillage.Habillage.Detail.Add(habDetail);
                    // The new detail id is reused as the consumption line id, which pairs the
                    // detail with its line.
                    habDetail.Id = Guid.NewGuid();
                    habDetail.ProduitUtiliseId = miseBtDetails.ProduitId;
                    habDetail.QtUtilise = miseBtDetails.Quantite;
                    habDetail.QtHabille = miseBtDetails.Quantite;
                    habDetail.UniteStockUtiliseId = miseBtDetails.UniteStockId;
                    habDetail.LotUtiliseId = miseBtDetails.LotId;
                    habDetail.MillesimeUtiliseId = misesBtImportee.MillesimeId;
                    habDetail.EmplacementUtiliseId = miseBtDetails.EmplacementId;
                    habDetail.MvtStockInstruction = miseBtDetails.MvtStockInstruction;
                    habDetail.CuveeUtiliseId = misesBtImportee.CuveeUtiliseId;
                    habDetail.CondiUtiliseId = miseBtDetails.CondiId;
                    habDetail.NomencUtiliseId = miseBtDetails.NomenclatureId;
                    habDetail.AppositionModeId = GC.GestionCom.Stock.StockCst.AppositionModeCode.SansApposition;

                    // The consumption takes the habillage's company and depot as its defaults and
                    // is marked as a habillage entry.
                    unHabillage.Consommation.SocieteId = unHabillage.Habillage.SocieteId;
                    unHabillage.Consommation.DepotParDefautId = unHabillage.Habillage.DepotId;
                    unHabillage.Consommation.SaisieMetierId = NomencConsoEnum.SaisieMetier.SaisieHabillage;

                    NomencConsoLigne unNomencConso = new NomencConsoLigne();
                    unHabillage.Consommation.Ligne.Add(unNomencConso);
                    unNomencConso.Id = habDetail.Id;
                    unNomencConso.CondiId = miseBtDetails.CondiId;
                    unNomencConso.Qt = miseBtDetails.Quantite;
                    // Runs once the line is added, using the habillage's company and depot.
                    InitialiserConso(unHabillage.Consommation, unHabillage.Habillage.SocieteId, unHabillage.Habillage.DepotId);
                }

                // With EtapeMiseInd still at its current value, SetDefaultValues builds the new
                // document from the imports; at 0 it only takes the first import's date.
                Manager.Add();
                // Without the warning page, the wizard moves straight to the first import.
                if (!EstAvertMiseBtVisible)
                {
                    AllerEtapeSuivante();
                }
                // Refreshes every bound property of the new current item.
                HabillageUIView.HabillageUIViewInstance.RaisePropertiesChanged(CurrentItem);
            }
        }

        /// <summary>
        /// Set by SaisieDepuisOrdreFabrication and deep-copied into each new document by
        /// SetDefaultValues while it is not null.
        /// </summary>
        public HabillageUI HabillageOrdre
        {
            get { return _habillageOrdre; }
            set { _habillageOrdre = value; }
        }

        /// <summary>
        /// Starts a document from a manufacturing order. It cancels or saves the open document,
        /// builds HabillageOrdre from the order and its consumption, filters the supplies by the
        /// product's default nomenclature, then calls Manager.Add and opens the first detail for
        /// editing.
        /// </summary>
        public void SaisieDepuisOrdreFabrication(ParamHabillageOrdreFabricationUI paramHabillage)
        {
            Requires.NotNull(paramHabillage, "paramHabillage");

            bool saveExecuted = true;
            if (IsEditing)
            {
                // Same empty-document test as SaisieDepuisMiseBt, but without entering MisesBt
                // mode.
                if ((CurrentItem.Habillage.NrPiece == 0 && CurrentItem.Habillage.Detail.Count <= 1)
                    && ((CurrentItem.Habillage.Detail.Count != 1) || (CurrentItem.Habillage.Detail[0].QtHabille == 0)))
                {
                    Manager.CancelExecutedDefault(this);
                }
                else
                {
                    saveExecuted = Manager.SaveExecutedDefault(this);
                }
            }

            if (saveExecuted)
            {
                HabillageOrdre = new HabillageUI();
                // Guid.Empty when no supply qualifies; see RenvoyerProduitUtiliseId.
                Guid produitUtiliseId = this.RenvoyerProduitUtiliseId(paramHabillage.OrdreFabricationUI).Value;
                if (!produitUtiliseId.IsNullOrEmpty())
                {
                    // The supply found becomes the used product of the habillage, so it is removed
                    // from the first consumption line's supplies.
                    paramHabillage.OrdreFabricationUI.Consommation.Ligne[0].Fourniture.RemoveAll(f => GuidHelper.IsEqual(f.ProduitId, produitUtiliseId));
                }

                HabillageOrdre.Habillage = HabillageRules.TransformerOrdreFabricationEnHabillage(paramHabillage.OrdreFabricationUI.OrdreFabrication,
                                                                                         paramHabillage.OrdreFabricationUI.Consommation,
                                                                                         produitUtiliseId);
                
                // Récupération des informations de l'unité de stock manquante sur l'ordre de fabrication
                this.AlimenterUniteStock(HabillageOrdre.Habillage, paramHabillage.OrdreFabricationUI.OrdreFabrication.ProduitId);

                // This is a reference assignment, so the filtering at the end of this method also
                // changes HabillageOrdre.Consommation.
                HabillageOrdre.Consommation = paramHabillage.OrdreFabricationUI.Consommation;
                HabillageOrdre.Consommation.SaisieMetierId = NomencConsoEnum.SaisieMetier.SaisieHabillage;

                BusinessResult brt = new BusinessResult();

                // The client code stays empty when the first detail has no client, and
                // ChargerNomenclatureDefautProduit then receives an empty code.
                string codeClient = string.Empty;
                if (!HabillageOrdre.Habillage.Detail.IsNullOrEmpty() && !HabillageOrdre.Habillage.Detail[0].ClientId.IsNullOrEmpty())
                {
                    BusinessResult res;
                    Client client = null;
                    client = this.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(HabillageOrdre.Habillage.Detail[0].ClientId.Value, out res);
                    brt.Merge(res);
                    if (client != null)
                    {
                        codeClient = client.Code;
                    }
                }

                //Récupération de la nomenclature du client ou par défaut
                BusinessResult resultNom;
                // Loads the habillage nomenclature for the order's product and that client code.
                ArtAssEn nomenclature = ArticleInteropServiceProxy.Instance.ChargerNomenclatureDefautProduit(paramHabillage.OrdreFabricationUI.OrdreFabrication.ProduitId,
                                                                                                      codeClient,
                                                                                                      ProduitCst.NomencSortie.NomencHabillage.GetDataValue(), out resultNom);
                brt.Merge(resultNom);
                // Errors from the client lookup and from the nomenclature load are reported
                // together.
                CheckBusinessResult(brt);

                //On vire tous les produits qui ne sont pas dans les produits associés
                if (!nomenclature.ArticleAssocieCollection.Items.IsNullOrEmpty())
                {
                    // Keeps only supplies whose product is an associated article. Example:
                    // supplies A, B, C with A and C associated leaves A and C.
                    paramHabillage.OrdreFabricationUI.Consommation.Ligne[0].Fourniture.RemoveAll(f => !nomenclature.ArticleAssocieCollection.Items.Exists(a => GuidHelper.IsEqual(f.ProduitId, a.ProduitId)));
                }
                // SetDefaultValues now deep-copies HabillageOrdre into the new document.
                Manager.Add();

                // The first detail is opened for editing straight away and flagged EstEnEdition.
                CurrentItem.Habillage.Detail[0].BeginEdit();
                CurrentItem.Habillage.Detail[0].EstEnEdition = true;
            }
        }

        /// <summary>
        /// Scans every supply of every consumption line in order. It returns the first product
        /// whose family has a VinAlc and whose product packaging has Loge set. Any failed or empty
        /// lookup ends the scan early, returning the result with its Value at the default Guid.
        /// </summary>
        public BusinessResult<Guid> RenvoyerProduitUtiliseId(OrdreFabricationUI ordreFabricationUI)
        {
            Requires.NotNull(ordreFabricationUI, "ordreFabricationUI");


            BusinessResult<Guid> res = new BusinessResult<Guid>();

            ////pour toutes les nomenclatures consommations de l'ordre de fab faire :
            ////Pour toutes les fournitures faire
            ////recherche du produit d'id produitId récupérer le FAM pdt associé à ce produit, faire
            ////recherche du condiProduitId : récupérer le Conditionnement, rechercher LogePhysique de ce conditionnement si différent de vide 
            ////Retourner le Produit Id

            foreach (NomencConsoLigne conso in ordreFabricationUI.Consommation.Ligne)
            {
                foreach (var frn in conso.Fourniture)
                {
                    BusinessResult<Produit> resProduit = this.InstanceFor<ProduitUIService>().DonnerElement(frn.ProduitId);
                    res.Merge(resProduit);

                    // A supply whose product is missing or has no family stops the whole scan,
                    // even if a later supply would match.
                    if (!res.IsSuccess || resProduit.Value == null || resProduit.Value.FamPdtId.IsNullOrEmpty())
                    {
                        return res;
                    }

                    BusinessResult<FamArt> resFamArt = this.InstanceFor<FamArtUIService>().DonnerElement(resProduit.Value.FamPdtId.Value);
                    res.Merge(resFamArt);

                    if (!res.IsSuccess || resFamArt.Value == null)
                    {
                        return res;
                    }

                    // Supplies from families without a VinAlc are skipped without loading their
                    // packaging.
                    if (!resFamArt.Value.VinAlcId.IsNullOrEmpty())
                    {
                        // A product without CondiProduitId is looked up with Guid.Empty.
                        BusinessResult<Conditionnement> resCond = this.InstanceFor<ConditionnementUIService>().DonnerElement(resProduit.Value.CondiProduitId.GetValueOrDefault());
                        res.Merge(resCond);

                        if (!res.IsSuccess || resCond.Value == null)
                        {
                            return res;
                        }

                        if (resCond.Value.Loge)
                        {
                            res.Value = frn.ProduitId;
                            return res;
                        }
                    }
                }
            }

            // Reached when no supply qualifies, leaving Value at the default Guid.
            return res;
        }

        /// <summary>
        /// Alimenter l'unité de stock manquante dans l'ordre de fabrication.
        /// </summary>
        /// <param name="habillage">Habillage ordre de fabrication</param>
        /// <param name="produitId">Produit habillé</param>
        private void AlimenterUniteStock(Habillage habillage, Guid produitId)
        {
            // On success, the first detail gets the product's stock unit as both its used and
            // dressed unit. Failure or a missing product leaves the detail unchanged.
            BusinessResult<ProduitBase> res = InstanceFor<ProduitBaseUIService>().DonnerElement(produitId);
            if (CheckBusinessResult(res) && res.Value != null)
            {
                habillage.Detail[0].UniteStockUtiliseId = res.Value.UniteStockId;
                habillage.Detail[0].UniteStockHabilleId = res.Value.UniteStockId;
            }
        }

        /// <summary>
        /// Each new edit session gives EnregistrerDepuisMiseBt one blocked attempt again.
        /// </summary>
        protected override void BeginEdit(OwnedEditableObjectBase triggerObject)
        {
            base.BeginEdit(triggerObject);

            _premierTestEnregistrementDepuisMiseBt = true;
        }

        /// <summary>
        /// Commits the current step, stores it back into habillagesImporte and asks for
        /// confirmation if any import has no dressed product. It blocks the first attempt with
        /// errors, then runs the save, which writes every import.
        /// </summary>
        public bool EnregistrerDepuisMiseBt()
        {
            BusinessResult br = null;
            try
            {
                // EndEdit may throw on invalid data; the catch takes the current business result
                // so it can be shown.
                if (CurrentItem.IsEditing)
                {
                    CurrentItem.EndEdit();
                }
            }
            catch
            {
                br = GetCurrentBusinessResult();
            }
            // br stays null when EndEdit did not throw, and then the method carries on.
            if (br != null && !CheckBusinessResult(br))
            {
                return false;
            }

            // Needs EtapeMiseInd of at least 1, since step i is stored at index i-1.
            habillagesImporte[EtapeMiseInd - 1] = CurrentEntity.DeepCopy<HabillageUI>();

            bool ok = false;

            // Parcours des habillages importés pour savoir si tous les lots ont été habillés
            foreach (HabillageUI habillageLoop in habillagesImporte)
            {
                if (habillageLoop != null)
                {
                    // Flags an import with no detail, or whose first detail has no dressed
                    // product. Example: three imports with step 2 still blank sets ok.
                    if (habillageLoop.Habillage.Detail.Count == 0 || GuidHelper.IsNullOrEmpty(habillageLoop.Habillage.Detail[0].ProduitHabilleId))
                    {
                        ok = true;
                    }
                }
            }

            // Au moins un habillage n'a pas été saisi, voulez-vous sortir?
            if (ok)
            {
                // Any answer other than OK abandons the save.
                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.MsgMiseBtNonHabillee"), MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return false;
                }
            }

            // With error violations, only the first attempt in an edit session returns false.
            if (CurrentItem.HasPropertiesViolation(BusinessViolationLevel.Error))
            {
                if (_premierTestEnregistrementDepuisMiseBt)
                {
                    _premierTestEnregistrementDepuisMiseBt = false;
                    return false;
                }
            }
            
            // The outcome of the save is handled in Manager_SaveExecuted; this method returns true
            // once the save has been requested.
            Manager.SaveExecutedDefault(this);

            return true;
        }

        /// <summary>
        /// Sets the module-wide flags and puts back the direct-entry layout, which is the opposite
        /// of the wizard layout set by SaisieDepuisMiseBt.
        /// </summary>
        private void ChargerParametres()
        {
            
            // Examples: no stock settings gives true. GestStockTirBou on with
            // UtilArtGererStockTirBou off gives true. Any other combination gives false.
            ParamGeneralHabillageTireBouche = this.ParamStock == null || (!ParamStock.UtilArtGererStockTirBou && ParamStock.GestStockTirBou);
            // The location right follows the visibility setting for stock locations.
            EmplacementRightTypeGlobal = VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.StockEmplacement).Visible.VisibilityToRightType();

            // Apposition est-elle gérée?
            GestionApposition = Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstAppliFrance;

            // Apposition columns are visible exactly when apposition is managed.
            AppositionVisibiliteGlobale = BoolToVisibility(GestionApposition);

            //  On initialise l'apposition par défaut
            AppositionModeParDefaut = Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.SansApposition;
           
            // Direct-entry layout: habillage tab shown, warning hidden, navigator usable, master
            // list shown, step buttons and assistant hidden.
            TabHabillageVisibilite = Visibility.Visible;
            TabAvertissementVisibilite = Visibility.Collapsed;
            NavigateurRightType = RightType.Full;
            MasterVisibilite = Visibility.Visible;
            BtnEtapeSuivantVisibilite = Visibility.Collapsed;
            BtnEtapePrecedentVisibilite = Visibility.Collapsed;
            BtnEtapeTerminerVisibilite = Visibility.Collapsed;
            AssistantVisibilite = Visibility.Collapsed;
        }

        #endregion

        #region Manager

        /// <summary>
        /// Deletes the current habillage through the service. On success it notifies a linked
        /// order, drops the entry from the navigation list and leaves MisesBt mode, then
        /// invalidates the product list cache.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            BusinessResult br;

            ServiceProviderHelper<IHabillageService>.Instance.Supprimer(CurrentEntity.Habillage, out br);

            if (br.IsSuccess)
            {
                // NotifierOrdreFabrication reads CurrentItem, so it runs before the current
                // element is removed.
                NotifierOrdreFabrication();
                Manager.SupprimerElementCourant();
                EstDepuisMiseBt = false;
            }
            
            // Tells the manager whether the delete succeeded.
            e.Success = br.IsSuccess;

            if (br.HasViolations())
            {
                ThrowBusinessResult(br);
            }

            if (e.Success)
            {
                // The product list is reloaded after a successful delete.
                InstanceFor<ProduitDataProvider>().ProduitListeUIService.InvaliderCache();
            }
        }

        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks the navigation entry whose id equals the open habillage's id as selected.
            if (e.Entity.Id.Equals(CurrentItem.Habillage.Id))
            {
                e.Selection = true;
            }
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Loads the chosen document; see ChargerUnHabillage.
            e.Sucess = ChargerUnHabillage(e.Entity.Id);

            // A successful load leaves MisesBt and order modes, so later Add calls create plain
            // documents.
            if (e.Sucess)
            {
                EstDepuisMiseBt = false;
                HabillageOrdre = null;
            }
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Registers the three step commands and the capsule command with their availability
            // checks, then the shared entry bindings.
            e.CommandBindings.Add(new CommandBinding(EtapeSuivanteCommand, EtapeSuivante, EtapeSuivanteCanExecute));
            e.CommandBindings.Add(new CommandBinding(EtapePrecedenteCommand, EtapePrecedente, EtapePrecedenteCanExecute));
            e.CommandBindings.Add(new CommandBinding(EtapeTerminerCommand, EtapeTerminer, EtapeTerminerCanExecute));
            e.CommandBindings.Add(new CommandBinding(FicheCapsuleCommand, FicheCapsule, FicheCapsuleCanExecute));
            CommandBindingSaisieMetier(e);
        }


        /// <summary>
        /// Methode permettant de  préparer l'enregistrement du bon
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
           
            // Runs only after a successful base save. SauverHabillage may set e.Success to false,
            // and the linked order is then not notified.
            if (e.Success)
            {
                SauverHabillage(e);

                if (e.Success)
                {
                    NotifierOrdreFabrication();
                }
            }
        }

        private void NotifierOrdreFabrication()
        {
            // Only a habillage linked to a manufacturing order raises the order-change
            // notification.
            if (!CurrentItem.Habillage.OrdreFabricationId.IsNullOrEmpty())
            {
                ModificationsOrdreFabricationNotifierEventArgs args = new ModificationsOrdreFabricationNotifierEventArgs();
                args.OrdreFabricationId = CurrentItem.Habillage.OrdreFabricationId.Value;

                InstanceFor<UINotifier<ModificationsOrdreFabricationNotifierEventArgs>>(NotifierDescriptions.ModificationOrdreFabricationNotifierDescription).Notify(args);
            }
        }

        /// <summary>
        /// Méthode permettant de supprimer les lignes vides
        /// </summary>
        /// <param name="unHabillage"></param>
        private static void SupprimerLigneVide(HabillageUI unHabillage)
        {
            // Removes details with QtHabille 0 or without a dressed product, then supplies with Qt
            // 0. The index advances only when nothing was removed, because a removal shifts the
            // next item into slot i. Example: quantities 0, 5, 0 leave one detail.
            int i = 0;
            while (i <= unHabillage.Habillage.Detail.Count - 1)
            {
                if (unHabillage.Habillage.Detail[i].QtHabille == 0 || unHabillage.Habillage.Detail[i].ProduitHabilleId.IsNullOrEmpty())
                {
                    unHabillage.Habillage.Detail.Remove(unHabillage.Habillage.Detail[i]);
                }
                else
                {
                    i++;
                }
            }

            //il faut supprimer les fournitures vides aussi
            foreach (HabillageDetail det in unHabillage.Habillage.Detail)
            {
                // Same index technique for each remaining detail's supplies.
                int j = 0;
                while (j <= det.Fourniture.Count - 1)
                {
                    if (det.Fourniture[j].Qt == 0)
                    {
                        det.Fourniture.Remove(det.Fourniture[j]);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Passage pour sauvegarder un habillage.
        /// </summary>
        /// <remarks>
        /// Suppression des lignes vides dans les 2 modes de saisie.
        /// </remarks>
        /// <param name="e"></param>
        private void SauverHabillage(ExecutedEventArgs e)
        {
            // Collects the results of every service call so one check decides success.
            BusinessResult br = new BusinessResult();

            // Suppression des lignes vides
            if (EstDepuisMiseBt)
            {
                // In MisesBt mode every import is cleaned, not only the one on screen.
                foreach (HabillageUI habillageLoop in habillagesImporte)
                {
                    if (habillageLoop != null)
                    {
                        SupprimerLigneVide(habillageLoop);
                    }
                }

                // Imports that are null or left with no detail are dropped so they are not saved.
                // Example: A with 2 lines, B emptied and a null entry leaves only A.
                var j = 0;
                while (j <= habillagesImporte.Count - 1)
                {
                    if (habillagesImporte[j] == null || habillagesImporte[j].Habillage.Detail.Count == 0)
                    {
                        habillagesImporte.Remove(habillagesImporte[j]);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
            else
            {
                SupprimerLigneVide(CurrentEntity);
            }


            if (e.Success)
            {
                Guid id;
                BusinessResult brAppel = null;

                // Each import is saved on its own, with the accounting period found from its own
                // company, depot and date. The first failure stops the loop, and imports already
                // sent to the service are not undone here.
                if (EstDepuisMiseBt)
                {
                    foreach (HabillageUI habillageLoop in habillagesImporte)
                    {
                        ExoComptaMat exo = ExoComptaNegociantDepuisMise(habillageLoop.Habillage.SocieteId,
                                                                        habillageLoop.Habillage.DepotId,
                                                                        habillageLoop.Habillage.Dt,
                                                                        out brAppel);
                        br.Merge(brAppel);
                        if (!br.IsSuccess)
                        {
                            break;
                        }

                        ServiceProviderHelper<IHabillageService>.Instance.Sauver(habillageLoop.Habillage, exo, out id, out brAppel);
                        br.Merge(brAppel);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }

                    // In MisesBt mode success is the merged result; there is no reload and no
                    // navigation update in this branch.
                    e.Success = br.IsSuccess;
                }
                else
                {
                    // Uses the open document's company, depot and date, and needs a date because
                    // the property reads Dt.Value.
                    ExoComptaMat exo = ExoComptaNegociant;

                    // Sauvegarde de l'entité à travers le service
                    ServiceProviderHelper<IHabillageService>.Instance.Sauver(CurrentEntity.Habillage, exo, out id, out brAppel);
                    br.Merge(brAppel);

                    // Read before the reload, so it still tells whether this save created the
                    // document; it picks between adding and updating the navigation entry.
                    bool estAddition = CurrentItem.IsAdded;
                    HabillageUI habillageUICourant = null;

                    if (br.IsSuccess)
                    {
                        // Cost prices are written only when stock is valued on the finished
                        // product, matching PuHabilleRightType, which makes PuHabille editable
                        // only in that case.
                        if (ParamStock != null && ParamStock.ValorisationStock && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.RevientProduitFini)
                        {
                            var listArticlePrixRevient = new List<ArticlePrixRevient>();
                            // MAJ des prix de revient uniquement si le revient est émis sur le produit fini.
                            foreach (HabillageDetailView dethabillage in CurrentItem.Habillage.Detail)
                            {
                                // PuHabille is sent as a string in the current UI culture, so 2.5
                                // becomes "2,5" under a French UI.
                                listArticlePrixRevient.Add(new ArticlePrixRevient()
                                {
                                    PrixRevient = Convert.ToString(dethabillage.PuHabille, CultureInfo.CurrentUICulture),
                                    ProduitId = dethabillage.ProduitHabilleId,
                                });
                            }

                            br.Merge(PrixRevientUIService.MettreAJourPrixRevient(listArticlePrixRevient));
                        }


                        // Rechargement de l'entité
                        habillageUICourant = TransfererEntiteVersUIEntite(ServiceProviderHelper<IHabillageService>.Instance.ChargerParId(id, out brAppel), CurrentItem.Id);
                        br.Merge(brAppel);

                        // Mise à jour du NrPiece
                        if (habillageUICourant != null && br.IsSuccess)
                        {
                            // The piece number is assigned by the service on the first save, so it
                            // is copied back and the view refreshed.
                            if (CurrentItem.Habillage.NrPiece != habillageUICourant.Habillage.NrPiece)
                            {
                                CurrentEntity.Habillage.NrPiece = habillageUICourant.Habillage.NrPiece;
                                HabillageView.HabillageViewInstance.RaisePropertiesChanged(CurrentItem.Habillage);
                            }

                            // Maj de la liste des entêtes de bons
                            if (estAddition && br.IsSuccess)
                            {
                                // A new document is appended to the navigation list; an existing
                                // one has its entry updated.
                                Manager.AjouterElement(HabillageVersListeNavigationTransformation(CurrentEntity.Habillage));
                            }
                            else
                            {
                                Manager.ModifierElement(HabillageVersListeNavigationTransformation(CurrentEntity.Habillage));
                            }


                        }
                    }

                    // Success here also needs the reload to return a habillage.
                    e.Success = habillageUICourant != null && br.IsSuccess;
                }
            }

            // After success the caches are cleared and the order is released, so the next Add
            // creates a plain document.
            if (br.IsSuccess)
            {
                ViderCachesSuiteSauvegarde();

                if (HabillageOrdre != null)
                {
                    HabillageOrdre = null;
                }
            }

            // Violations are reported through CheckBusinessResult, not thrown.
            if (br.HasViolations())
            {

                CheckBusinessResult(br);
            }
        }


        #region Methodes

        /// <summary>
        /// Vide les caches nécessaires suite à un enregistrements (appelée après la sauvegarde).
        /// </summary>
        private void ViderCachesSuiteSauvegarde()
        {
            // Invalidation du cache des produits afin de recalculer le Pmpa suite à l'upercution de l'habillage.
            InstanceFor<ProduitDataProvider>().ProduitListeUIService.InvaliderCache();

            // Invalidation du cache des degrés non millésimés.
            foreach (HabillageDetailView unDetail in CurrentItem.Habillage.Detail)
            {
                // Details without a degree do not affect the VinAlc caches.
                if (unDetail.Degre.HasValue)
                {
                    // Produit habillé millésimé
                    if (unDetail.VinAlcUtilise.Millesime && unDetail.MillesimeUtiliseId.HasValue)
                    {
                        BusinessResult br;
                        // For a vintage product, the stored degree of that VinAlc and vintage is
                        // compared with the detail's degree.
                        VinAlcMillesime vam = ParametreComptaMatDataProvider.VinAlcMillesimeUIService.DonnerElementParEntityKey(unDetail.VinAlcUtilise.Id, unDetail.MillesimeUtiliseId.Value, out br);
                        CheckBusinessResult(br);

                        if (vam != null)
                        {
                            // If the difference counts as zero for MathHelper.IsDoubleNull, the
                            // cache is kept. A missing VinAlcMillesime or a changed degree
                            // invalidates the list. Example: 12.5 against 12.5 is skipped, and 13
                            // against 12.5 invalidates.
                            if (MathHelper.IsDoubleNull(unDetail.Degre.Value - vam.Degre))
                            {
                                continue;
                            }
                        }
                        
                        // Activation seulement si le degré changé.
                        ParametreComptaMatDataProvider.VinAlcMillesimeUIService.InvaliderListe();
                    }
                    // Produit habillé non millésimé
                    else
                    {
                        // Without a vintage, the detail's degree is compared with
                        // DegreNonMillesime and the VinAlc list is invalidated only when they
                        // differ.
                        if (!MathHelper.IsDoubleNull(unDetail.VinAlcUtilise.DegreNonMillesime - unDetail.Degre.Value))
                        {
                            // Activation seulement si le degré changé.
                            ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialiser la consommation associée à l'habillage.
        /// </summary>
        /// <param name="consommation">Une consommation</param>
        /// <param name="societeIdParDefaut">Société par défaut</param>
        /// <param name="depotIdParDefaut">Dépôt par défaut</param>
        public void InitialiserConso(NomencConso consommation, Guid? societeIdParDefaut, Guid? depotIdParDefaut)
        {
            // Sets up a habillage consumption with fixed options: no multi-nomenclature change, no
            // packaging filter and no reservation.
            NomencConsoEnum.SaisieMetier saisieMetier = Lanlavik.GC.GestionCom.Stock.NomencConsoEnum.SaisieMetier.SaisieHabillage;
            // A null or empty company or depot falls back to the domain defaults; for example, a
            // null societeIdParDefaut gives InfosDomaine.SocieteId.
            Guid societeId = !GuidHelper.IsNullOrEmpty(societeIdParDefaut) ? societeIdParDefaut.Value : InfosDomaine.SocieteId;
            Guid depotId = !GuidHelper.IsNullOrEmpty(depotIdParDefaut) ? depotIdParDefaut.Value : InfosDomaine.DepotId;
            NomencConsoEnum.TypeChgtMultiNomenclatures typeMultiNomenclature = NomencConsoEnum.TypeChgtMultiNomenclatures.Aucune;
            // When there are no stock settings, the physical capsule calculation is off.
            bool caclulerCapsulePhysique = ParamStock != null && ParamStock.CapsStockPhyAppo;
            bool filtrerConditionnement = false;
            // Locations are shown unless EmbalStockSaisieDoc is set, and hidden when there are no
            // stock settings.
            bool afficherEmplacement = ParamStock == null ? false : !ParamStock.EmbalStockSaisieDoc;
            bool craeReservation = false;
            NomencConsoRules.InitialiserEntite(saisieMetier, societeId, depotId, typeMultiNomenclature, caclulerCapsulePhysique, filtrerConditionnement, afficherEmplacement, craeReservation, consommation);
        }

        /// <summary>
        /// Wraps a loaded Habillage for the screen and returns null for a null input. It keeps the
        /// given UI id when it is not empty and builds one consumption line per detail, with the
        /// same id, dressed product, quantity and supplies.
        /// </summary>
        private HabillageUI TransfererEntiteVersUIEntite(Habillage habillage, Guid HabillageUIId)
        {
            HabillageUI habillageUI = null;
            if (habillage != null)
            {
                habillageUI = new HabillageUI();

                if (!HabillageUIId.IsNullOrEmpty())
                {
                    habillageUI.Id = HabillageUIId;
                }

                habillageUI.Habillage = habillage;
                habillageUI.Consommation = new NomencConso();
                InitialiserConso(habillageUI.Consommation, habillage.SocieteId, habillage.DepotId);

                if (habillageUI.Consommation.AutoConsoEmballage) //si la consommation cree les emballages automatiquement
                {
                    if (habillageUI.Habillage.Detail.Count > 0) //si il y a au moins 1 detail
                        if (habillageUI.Habillage.Detail[0].AppositionSeule) //si c'est une apposition seule on force le AutoConsoEmballage à false sinon il y a un probleme pour ramener le vrai produitid du detail de consommation
                        {
                            habillageUI.Consommation.AutoConsoEmballage = false;
                        }
                }

                // This copy runs the opposite way from NomencConsoLigneViewInstance_Validating,
                // which copies supplies from lines back into details.
                foreach (HabillageDetail det in habillage.Detail)
                {
                    NomencConsoLigne nomenc = new NomencConsoLigne();
                    habillageUI.Consommation.Ligne.Add(nomenc);
                    nomenc.Id = det.Id;
                    nomenc.ProduitId = det.ProduitHabilleId;
                    nomenc.CondiId = det.CondiHabilleId;
                    nomenc.CapsuleId = det.CapsuleId;
                    nomenc.Qt = det.QtHabille;
                    nomenc.NomencId = det.NomencHabilleId;
                    nomenc.ClientId = det.ClientId;
                    foreach (HabillageFourniture four in det.Fourniture)
                    {
                        var nomencFourn = new NomencConsoFourniture();
                        nomenc.Fourniture.Add(nomencFourn);
                        nomencFourn.DepotId = four.DepotId;
                        nomencFourn.EmplacementId = four.EmplacementId;
                        nomencFourn.ProduitId = four.ProduitId;
                        nomencFourn.Qt = four.Qt;
                        nomencFourn.Pmpa = four.Pmpa;
                        nomencFourn.UniteStockId = four.UniteStockId;
                        nomencFourn.QtDispo = four.QtDispo;
                        nomencFourn.LotId = four.LotId;
                        nomencFourn.Id = four.Id;
                        nomencFourn.FournisseurId = four.FournisseurId;
                    }
                }

                // A habillage with no detail gets one blank detail and a line with the same id, so
                // detail and line stay paired.
                if (habillage.Detail.Count == 0)
                {
                    habillage.Detail.Add(new HabillageDetail());
                    habillage.Detail[0].Id = Guid.NewGuid();
                    habillageUI.Consommation.Ligne.Add(new NomencConsoLigne());
                    habillageUI.Consommation.Ligne[0].Id = habillage.Detail[0].Id;
                }
            }

            return habillageUI;

        }

        /// <summary>
        /// Permet de transformer les listes saisies a partir des bordereaux en itemsources pour le navigateur
        /// </summary>
        private static EnteteMvtListe HabillageVersListeNavigationTransformation(Habillage habillageATransformer)
        {
            // Only the id, date, piece number and comment, used as the label, appear in the
            // navigation list.
            EnteteMvtListe habillageListeAAssocierAuNavigateur = new EnteteMvtListe()
            {
                Id = habillageATransformer.Id,
                Dt = habillageATransformer.Dt,
                NrPiece = habillageATransformer.NrPiece,
                Libelle = habillageATransformer.Commentaire
            };

            return habillageListeAAssocierAuNavigateur;
        }

        /// <summary>
        /// Charge le bordereau à partir du service
        /// </summary>
        /// <param name="habillageId"></param>
        /// <returns></returns>
        public bool ChargerUnHabillage(Guid habillageId)
        {
            // Loads a habillage by id and prefills the tiers, stock and product caches it
            // references before showing it. It returns false when the service returns no habillage
            // and throws on a failed load.
            BusinessResult br;

            Guid idBarillage;
            // Reloading the document already on screen keeps its UI id; any other document gets a
            // new one.
            if (CurrentEntity != null && CurrentEntity.Habillage != null && GuidHelper.IsEqual(CurrentEntity.Habillage.Id, habillageId) && !GuidHelper.IsNullOrEmpty(CurrentEntity.Id))
            {
                idBarillage = CurrentEntity.Id;
            }
            else
            {
                idBarillage = Guid.NewGuid();
            }

            HabillageUI habillageUI = TransfererEntiteVersUIEntite(ServiceProviderHelper<IHabillageService>.Instance.ChargerParId(habillageId, out br), idBarillage);

            if (!br.IsSuccess)
            {
                ThrowBusinessResult(br);
            }
            else if (habillageUI != null)
            {
                TiersRequetesCache tiersCache = new TiersRequetesCache();
                StockRequetesCache stockCache = new StockRequetesCache();
                ProduitRequetesCache produitCache = new ProduitRequetesCache();
                // The rules register which tiers, stock and product data the habillage refers to,
                // and the three providers then load it.
                HabillageRules.AjouterRequeteCache(habillageUI.Habillage, tiersCache, stockCache, produitCache);

                BusinessResult br3 = new BusinessResult();
                BusinessResult br1;
                TiersDataProvider.ChargerCache(tiersCache, out br1);

                BusinessResult br2;
                StockDataProvider.ChargerCache(stockCache, out br2);


                BusinessResult br4;
                ProduitDataProvider.ChargerCache(produitCache, out br4);

                // The three cache results are merged and thrown together, before CurrentEntity
                // changes.
                br3.Merge(br1);
                br3.Merge(br2);
                br3.Merge(br4);
                ThrowBusinessResult(br3);

                // Assigned only after the caches are loaded.
                CurrentEntity = habillageUI;
            }


            return habillageUI != null;
        }
        #endregion

        #region Etapes

        /// <summary>
        /// Passe à l'étape suivante de la saisie depuis une mise en bouteille.
        /// </summary>
        private void AllerEtapeSuivante()
        {
            // Leaves step 0 by saving the "do not show again" choice and showing the habillage
            // tab.
            if (EtapeMiseInd == 0)
            {
                // The setting is saved only if the warning was shown and the box was ticked.
                if (EstAvertMiseBtVisible && NePlusVoirMsg)
                {
                    BusinessResult brMsg;
                    ServiceProviderHelper<IParamStockService>.Instance.SauverVoirMsgMiseBtHabillage(false, out brMsg);
                    CheckBusinessResult(brMsg);
                }

                TabHabillageVisibilite = Visibility.Visible;
                TabAvertissementVisibilite = Visibility.Collapsed;
            }

            // From an import step, the screen is committed and copied back into habillagesImporte;
            // on validation errors the wizard stays on that step.
            if (EtapeMiseInd > 0)
            {
                BusinessResult br = null;
                try
                {
                    if (CurrentItem.IsEditing)
                    {
                        CurrentItem.EndEdit();
                    }
                }
                catch
                {
                    br = GetCurrentBusinessResult();
                }
                if (br != null && !CheckBusinessResult(br))
                {
                    return;
                }

                habillagesImporte[EtapeMiseInd - 1] = CurrentEntity.DeepCopy<HabillageUI>();
            }
            else if (IsEditing)
            {
                // The step 0 document, which only carries a date, is discarded.
                CancelEdit();
            }

            // Incremented before Add so SetDefaultValues copies the next import; for example, step
            // 1 loads habillagesImporte[0].
            EtapeMiseInd++;
            Manager.Add();
        }

        /// <summary>
        /// Commits the current step, stores it, steps back and shows the earlier import. Example:
        /// from step 3 it stores index 2 and loads index 1.
        /// </summary>
        private void EtapePrecedente(object sender, ExecutedRoutedEventArgs e)
        {
            BusinessResult br = null;
            try
            {
                if (CurrentItem.IsEditing)
                {
                    CurrentItem.EndEdit();
                }
            }
            catch
            {
                br = GetCurrentBusinessResult();
            }
            if (br != null && !CheckBusinessResult(br))
            {
                return;
            }

            habillagesImporte[EtapeMiseInd - 1] = CurrentEntity.DeepCopy<HabillageUI>();
            EtapeMiseInd--;
            Manager.Add();
        }

        private void EtapePrecedenteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Going back is allowed from step 2 onward when there are at least two imports, so it
            // never returns to the warning page.
            e.CanExecute = habillagesImporte != null && EtapeMiseInd > 1 && habillagesImporte.Count > 1;
        }

        private void EtapeSuivante(object sender, ExecutedRoutedEventArgs e)
        {
            AllerEtapeSuivante();
        }

        private void EtapeSuivanteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Next is available while the step is below the import count, and at the last step
            // Terminer is enabled instead.
            e.CanExecute = habillagesImporte != null && EtapeMiseInd < habillagesImporte.Count;
        }

        private void EtapeTerminer(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void EtapeTerminerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = habillagesImporte != null && EtapeMiseInd == habillagesImporte.Count;
        }

        private void FicheCapsule(object sender, ExecutedRoutedEventArgs e)
        {
            // The current sender is passed on with no command parameter.
            GestCmdRouteesInterop.SaisieCapsulesCommand.Execute(sender, null);
        }

        private void FicheCapsuleCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The capsule form needs a current document and managed apposition.
            e.CanExecute = CurrentItem != null && GestionApposition;
        }

        /// <summary>
        /// Phrase affichée au dessus de chaque saisie d'habillage importé.
        ///
        /// Si EtapeMiseInd vaut 0, on affiche rien.
        /// Sinon, vaut EtapeMiseInd/NbMisesBt.
        /// </summary>
        [DependOn("EtapeMiseInd")]
        public string EtapeLibelle
        {
            get
            {
                // Empty on the warning page.
                if (EtapeMiseInd < 1)
                {
                    return "";
                }
                // Example: step 2 of a MisesBt with 5 details formats the resource text with 2 and
                // 5, using the invariant culture.
                return string.Format(CultureInfo.InvariantCulture,
                    ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.EtapeN"),
                    EtapeMiseInd, misesBtImportee.Details.Count);
            }
        }


        /// <summary>
        /// 0 is the warning page; a value i of 1 or more shows habillagesImporte[i-1].
        /// </summary>
        private int _etapeMiseInd = 0;

        /// <summary>
        /// Gets ou sets le numéro de l'étape en cours.
        ///
        /// 0 : première page.
        /// >0 : saisie d'Habillage n°i.
        /// </summary>
        public int EtapeMiseInd
        {
            get { return _etapeMiseInd; }
            set
            {
                // Notifies only on change; EtapeLibelle and MsgBtnSuivant depend on it.
                if (_etapeMiseInd != value)
                {
                    _etapeMiseInd = value;
                    RaisePropertyChanged("EtapeMiseInd");
                }
            }
        }

        #endregion


        #region NePlusVoirMsg

        /// <summary>
        /// Set false by SaisieDepuisMiseBt each time the warning is shown; AllerEtapeSuivante reads
        /// it when leaving step 0.
        /// </summary>
        private bool _nePlusVoirMsg = false;

        /// <summary>
        /// Gets or sets true pour ne plus afficher l'avertissement d'avertissement lorsqu'une mise au bt est importée.
        /// </summary>
        public bool NePlusVoirMsg
        {
          get { return this._nePlusVoirMsg; }
          set
          {
              if (this._nePlusVoirMsg != value)
              {
                  this._nePlusVoirMsg = value;
                  RaisePropertyChanged("NePlusVoirMsg");
              }
          }
        }

        #endregion

        /// <summary>
        /// Libellé du bouton Suivant.
        ///
        /// Vaut "Poursuivre" à l'étape 0.
        /// Vaut "Mise suivante" sinon.
        /// </summary>
        [DependOn("EtapeMiseInd")]
        public string MsgBtnSuivant
        {
            get
            {
                // The warning page shows the "continue" label, and every import step shows "next
                // bottling".
                if (EtapeMiseInd == 0)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.BtnPoursuivre");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.BtnMiseSuivante");
                }
            }
        }

        #region TermeCuvee

        [DependOnUICulture]
        public string TermeCuvee
        {
            get
            {
                BusinessResult br;
                // The cuvée term is read from the form resources for the dossier's cuvée notion; a
                // failed lookup throws.
                string termeCuvee = StockDataProvider.NotionCuveeUIService.GetNotionCuveeResLocale(HABILLAGEFORM_RESX, "PdtUtilise", InfosDossierUIContext.DefaultContext.NotionCuvee, out br);
                ThrowBusinessResult(br);
                return termeCuvee;
            }
        }
        #endregion

        #region InfosDomaine

        // Données du domaine
        public InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult br;
                // Fetched again on each read; a failed result throws.
                InfosDomaine infosDomaine = InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement(out br);
                ThrowBusinessResult(br);
                return infosDomaine;
            }
        }

        #endregion

        #region ExoComptNegociant

        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoComptaNegociant = null;
                // Needs a date on the current habillage. A failed check is reported and the
                // property returns null.
                BusinessResult<ExoComptaMat> exoComptaNegociantT = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.Habillage.SocieteId, CurrentItem.Habillage.DepotId, CurrentItem.Habillage.Dt.Value, FournisseurDonnee);
                if (CheckBusinessResult(exoComptaNegociantT))
                {
                    exoComptaNegociant = exoComptaNegociantT.Value;
                }

                return exoComptaNegociant;
            }
        }
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created on first use and reused for the module's lifetime.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }

        }

        /// <summary>
        /// Same lookup for an explicit company, depot and date. The merged result is returned so
        /// SauverHabillage can stop its loop, and CheckBusinessResult also reports it.
        /// </summary>
        public ExoComptaMat ExoComptaNegociantDepuisMise(Guid societeId, Guid depotId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            ExoComptaMat exoComptaNegociant = null;
            BusinessResult<ExoComptaMat> exoComptaNegociantT = ExoComptaMatRules.DonnerExoComptaNegociant(societeId, depotId, dt, FournisseurDonnee);
            br.Merge(exoComptaNegociantT);
            if (CheckBusinessResult(exoComptaNegociantT))
            {
                exoComptaNegociant = exoComptaNegociantT.Value;
            }

            return exoComptaNegociant;
        }
        #endregion

        #region EstPaiementMiseBt

        private bool? _estPaiementMiseBt;
        public bool? EstPaiementMiseBt
        {
            get
            {
                // Computed once from the visible VinAlc list; after a failed lookup the value
                // stays null and is tried again on the next read.
                if (!_estPaiementMiseBt.HasValue)
                {
                    BusinessResult br;
                    var listTerreIrriguee = this.InstanceFor<VinAlcUIService>().DonnerListeVisible(out br);
                    if (CheckBusinessResult(br))
                    {
                        _estPaiementMiseBt = VinAlcRules.EstPaiementMiseBt(listTerreIrriguee.ToList());
                    }
                }
                return _estPaiementMiseBt;
            }
        }

        /// <summary>
        /// Follows the document's company and depot to their fiscal entity and returns true when
        /// common or personalised capsules are in use and paid on apposition. It returns false when
        /// there is no document, no fiscal entity, or a failed lookup.
        /// </summary>
        internal bool EstEntrFiscPaiementApposition()
        {
            EntrFisc entrFisc = null;

            if (CurrentItem != null && CurrentItem.Habillage != null)
            {
                BusinessResult br1;
                DepotSociete depotSoc = InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(CurrentItem.Habillage.SocieteId, CurrentItem.Habillage.DepotId, out br1);
                if (CheckBusinessResult(br1) && depotSoc != null && !depotSoc.EntrFiscId.IsNullOrEmpty())
                {
                    BusinessResult<EntrFisc> resEntrFisc = this.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(depotSoc.EntrFiscId.Value);
                    br1.Merge(resEntrFisc);
                    if (CheckBusinessResult(resEntrFisc) && resEntrFisc.Value != null)
                    {
                        entrFisc = resEntrFisc.Value;
                        if ((entrFisc.CapsBanalUtilisee && Lanlavik.GC.ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.TypeCapsuleBanale, entrFisc) == ParametreCst.ModePaieCapsEnum.PaiementApposition) ||
                            (entrFisc.CapsPersoUtilisee && Lanlavik.GC.ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.TypeCapsulePerso, entrFisc) == ParametreCst.ModePaieCapsEnum.PaiementApposition))
                        {
                            return true;
                        }

                    }
                }
            }

            return false;
        }

        internal bool EstDossierAvecCapsuleAVis()
        {
            // True only when the check succeeds and a capsule of that kind exists.
            BusinessResult<bool> res = InstanceFor<ProduitDataProvider>().CapsuleUIService.ExisteCapsuleAVis();
            return (CheckBusinessResult(res) && res.Value);
        }

        #endregion
        #endregion

        #region EmplacementRightTypeGlobal

        /// <summary>
        /// Set by ChargerParametres from the stock location visibility.
        /// </summary>
        public RightType EmplacementRightTypeGlobal
        { get; set; }

        #endregion

        #region NomenclatureUtiliseVisibiliteGlobale

        public Visibility NomenclatureUtiliseVisibiliteGlobale
        { get; set; }

        #endregion

        #region NomenclatureHabilleVisibiliteGlobale

        public Visibility NomenclatureHabilleVisibiliteGlobale
        { get; set; }

        #endregion

        #region AppositionVisibiliteGlobale

        /// <summary>
        /// Set by ChargerParametres from GestionApposition.
        /// </summary>
        public Visibility AppositionVisibiliteGlobale
        { get; set; }

        #endregion

        #region TabHabillageVisibilite
        private Visibility _tabHabillageVisibilite;

        /// <summary>
        /// SaisieDepuisMiseBt collapses this tab and ChargerParametres shows it again;
        /// TabAvertissementVisibilite always takes the opposite value.
        /// </summary>
        public Visibility TabHabillageVisibilite
        {
            get { return _tabHabillageVisibilite; }
            set
            {
                if (_tabHabillageVisibilite != value)
                {
                    _tabHabillageVisibilite = value;
                    RaisePropertyChanged("TabHabillageVisibilite");
                }
            }
        }
        #endregion

        #region TabAvertissementVisibilite
        private Visibility _tabAvertissementVisibilite;

        public Visibility TabAvertissementVisibilite
        {
            get { return _tabAvertissementVisibilite; }
            set
            {
                if (_tabAvertissementVisibilite != value)
                {
                    _tabAvertissementVisibilite = value;
                    RaisePropertyChanged("TabAvertissementVisibilite");
                }
            }
        }
        #endregion

        #region NavigateurRightType
        private RightType _navigateurRightType;

        /// <summary>
        /// Lock during MisesBt entry and Full in direct entry.
        /// </summary>
        public RightType NavigateurRightType
        {
            get { return _navigateurRightType; }
            set
            {
                if (_navigateurRightType != value)
                {
                    _navigateurRightType = value;
                    RaisePropertyChanged("NavigateurRightType");
                }
            }
        }
        #endregion

        #region MasterVisibilite
        private Visibility _masterVisibilite;

        /// <summary>
        /// Collapsed during MisesBt entry so the master list cannot be used while stepping through
        /// imports.
        /// </summary>
        public Visibility MasterVisibilite
        {
            get { return _masterVisibilite; }
            set
            {
                if (_masterVisibilite != value)
                {
                    _masterVisibilite = value;
                    RaisePropertyChanged("MasterVisibilite");
                }
            }
        }
        #endregion

        #region AssistantVisibilite
        private Visibility _assistantVisibilite;

        /// <summary>
        /// Visible only in the MisesBt layout, together with the three step buttons.
        /// </summary>
        public Visibility AssistantVisibilite
        {
            get { return _assistantVisibilite; }
            set
            {
                if (_assistantVisibilite != value)
                {
                    _assistantVisibilite = value;
                    RaisePropertyChanged("AssistantVisibilite");
                }
            }
        }
        #endregion

        #region BtnEtapeSuivantVisibilite
        private Visibility _btnEtapeSuivantVisibilite;

        public Visibility BtnEtapeSuivantVisibilite
        {
            get { return _btnEtapeSuivantVisibilite; }
            set
            {
                if (_btnEtapeSuivantVisibilite != value)
                {
                    _btnEtapeSuivantVisibilite = value;
                    RaisePropertyChanged("BtnEtapeSuivantVisibilite");
                }
            }
        }
        #endregion

        #region BtnEtapePrecedentVisibilite
        private Visibility _btnEtapePrecedentVisibilite;

        public Visibility BtnEtapePrecedentVisibilite
        {
            get { return _btnEtapePrecedentVisibilite; }
            set
            {
                if (_btnEtapePrecedentVisibilite != value)
                {
                    _btnEtapePrecedentVisibilite = value;
                    RaisePropertyChanged("BtnEtapePrecedentVisibilite");
                }
            }
        }
        #endregion

        #region BtnEtapeTerminerVisibilite
        private Visibility _btnEtapeTerminerVisibilite;

        public Visibility BtnEtapeTerminerVisibilite
        {
            get { return _btnEtapeTerminerVisibilite; }
            set
            {
                if (_btnEtapeTerminerVisibilite != value)
                {
                    _btnEtapeTerminerVisibilite = value;
                    RaisePropertyChanged("BtnEtapeTerminerVisibilite");
                }
            }
        }
        #endregion

        #region AttributsDiversMiseBt

        /// <summary>
        /// True while the module enters documents from a MisesBt; SauverHabillage, SetDefaultValues
        /// and the right types below depend on it.
        /// </summary>
        private bool _estDepuisMiseBt;

        /// <summary>
        /// Gets or sets true si le module est en saisie depuis des mises au bt.
        ///
        /// Pour retrouver à qui envoyer les messages: EnregistrerDepuisMiseBt.
        /// </summary>
        public bool EstDepuisMiseBt
        {
            get { return _estDepuisMiseBt; }
            // Notifies on every assignment, even when unchanged, so the dependent right types are
            // re-read each time.
            set
            {
                if (_estDepuisMiseBt != value)
                {
                    _estDepuisMiseBt = value;
                }
                RaisePropertyChanged("EstDepuisMiseBt");
            }
        }


        /// <summary>
        /// Return a RightType en lecture seule lorsque la saisie se fait depuis des mises au bt. 
        /// </summary>
        [DependOn("EstDepuisMiseBt")]
        public RightType HabillageDirectRightType
        {
            // MisesBt entry makes the direct-entry fields read-only.
            get { return EstDepuisMiseBt.ReadOnlyToRightType(); }
        }

        /// <summary>
        /// Return a boolean : HabillageDirectRightType == RightType.Full.
        /// </summary>
        [DependOn("HabillageDirectRightType")]
        public bool HabillageDirectEnabled
        {
            get { return HabillageDirectRightType == RightType.Full; }
        }


        /// <summary>
        /// Return a RightType associated to HabillageDirectEnabled. 
        /// </summary>
        [DependOn("HabillageDirectEnabled")]
        public RightType HabillageDirectEnabledRightType
        {
            // The chain EstDepuisMiseBt, then HabillageDirectRightType, then
            // HabillageDirectEnabled, then this value is kept in sync through DependOn.
            get { return HabillageDirectEnabled.IsEnabledToRightType(); }
        }

        #endregion

        #region PuHabilleRightType 
        /// <summary>
        /// The dressed unit price is editable when stock is valued on the finished product,
        /// read-only when valued at PMPA, and locked otherwise, including when there are no
        /// settings.
        /// </summary>
        public RightType PuHabilleRightType
        {
            get
            {
                BusinessResult brParamStock;

                ParamStock paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out brParamStock);
                ThrowBusinessResult(brParamStock);

                if (paramStock != null && paramStock.ValorisationStock)
                {
                    if (paramStock.TypeValFabrication == StockCst.TypeValFabricationEnum.RevientProduitFini)
                    {
                        return RightType.Full;
                    }
                    else if (paramStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PMPA)
                    {
                        return RightType.ReadOnly;
                    }
                }

                return RightType.Lock;
            }

        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether [mode affichage condi].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [mode affichage condi]; otherwise, <c>false</c>.
        /// </value>
        public bool ModeAffichageCondi
        {
            get
            {
                // False when there is no document, otherwise the document's MiseSaisieTireBouche
                // flag.
                return CurrentItem != null && CurrentItem.Habillage != null && CurrentItem.Habillage.MiseSaisieTireBouche;
            }
        }

        public string MsgSuppressionNomenclature
        {
            // Returns a resource key, not the message text.
            get { return "GestionCom.Stock.SaisieHabillageForm.ConfirmSupprNomenclature"; }
        }

        /// <summary>
        /// Gets the nomenclature conso.
        /// </summary>
        /// <value>
        /// The nomenclature conso.
        /// </value>
        public NomencConsoView NomencConsoView
        {
            get
            {
                // Null when there is no current item.
                return CurrentItem?.Consommation;
            }
        }

        /// <summary>
        /// Get produit with provided identifier.
        /// </summary>
        /// <param name="produitId">Produit id.</param>
        /// <returns>Produit.</returns>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            return this.InstanceFor<ProduitUIService>().DonnerElement(produitId);
        }

        /// <summary>
        /// Get conditionnement with provided identifier.
        /// </summary>
        /// <param name="condiId">Conditionnement id.</param>
        /// <returns>Conditionnement.</returns>
        public BusinessResult<Conditionnement> DonnerConditionnement(Guid condiId)
        {
            return this.InstanceFor<ConditionnementUIService>().DonnerElement(condiId);
        }

        /// <summary>
        /// Gets the prix revient.
        /// </summary>
        /// <param name="produitId">The produit id.</param>
        /// <returns></returns>
        public double RecupererPrixRevient(Guid produitId)
        {
            // Delegates to the shared cost price service for one product.
            return PrixRevientUIService.RecupererPrixRevient(produitId);
        }

        #region RecupererPrixRevientPourVrac

        /// <summary>
        /// Gets the PR pour vrac et livres.
        /// </summary>
        /// <param name="produitId">The produit id.</param>
        /// <param name="depotId">The depot id.</param>
        /// <param name="societeId">The societe id.</param>
        /// <param name="condiProduitId">The condi produit id.</param>
        /// <param name="millesimeId">The millesime id.</param>
        /// <param name="cuveeId">The cuvee id.</param>
        /// <param name="etatFiscalLogeId">The etat fiscal loge id.</param>
        /// <returns></returns>
        public double RecupererPrixRevientPourVrac(Guid produitId, Guid depotId, Guid societeId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId)
        {
            // Loads the product, its family and, if any, its VinAlc, then asks the cost service
            // for the bulk cost. Any failed or missing lookup returns 0.
            BusinessResult<Produit> brPdt = InstanceFor<ProduitUIService>().DonnerElement(produitId);
            if (!CheckBusinessResult(brPdt) || brPdt.Value == null)
            {
                return 0;
            }

            // Needs the product to carry a family id, because FamPdtId.Value throws when it is
            // null.
            BusinessResult<FamArt> brFamArt = InstanceFor<FamArtUIService>().DonnerElement(brPdt.Value.FamPdtId.Value);
            if (!CheckBusinessResult(brFamArt) || brFamArt.Value == null)
            {
                return 0;
            }

            BusinessResult<VinAlc> brVinAlc;
            if (!GuidHelper.IsNullOrEmpty(brFamArt.Value.VinAlcId))
            {
                brVinAlc = InstanceFor<VinAlcUIService>().DonnerElement(brFamArt.Value.VinAlcId);
                if (!CheckBusinessResult(brVinAlc))
                {
                    return 0;
                }
            }
            else
            {
                // For a family without a VinAlc, a new empty result is used, and its Value is what
                // gets passed on.
                brVinAlc = new BusinessResult<VinAlc>();
            }

            return PrixRevientUIService.RecupererPrixRevientPourVrac(produitId, depotId, societeId, condiProduitId, millesimeId, cuveeId, etatFiscalLogeId, brPdt.Value, brFamArt.Value, brVinAlc.Value);
        }
        #endregion

    }
}
