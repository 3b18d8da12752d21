/*
 * Sets up the stock consultation module: data providers, the property and command descriptors
 * bound to its view, and a constructor that wires change handlers and loads the first data. The
 * constructor runs under a progress indicator. It attaches the lookup, filter and row handlers,
 * checks the composition-code list, calls InitialiserDonnees, then attaches the detail-toggle
 * handlers. Last, it opens an edit and sets the default company and the all-depots filter. The
 * selection handler moves the bold highlight between parent rows, collapses both detail panels and
 * flips a flag on every selection change.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik;
using System.Windows;
using System.ServiceModel.Channels;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Services.UI;
using Lanlavik.GC.UIContracts.Stocks;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Implementation;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.Windows.Reporting;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Windows.Input;
using Lanlavik.Collections;
using Lanlavik.Windows.Services;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
    {
        private int _largeurColonnes = 75;

        #region Droits

        /// <summary>
        /// Computed on every read by asking VisibiliteCommunUIService for the right tied to
        /// VisibiliteCommunEnum.Tout. Being static, it does not depend on any module instance or on
        /// the company being viewed.
        /// </summary>
        public static RightType SocieteDroit
        {
            get { return VisibiliteCommunUIService.DonnerDroitConcept(VisibiliteCommunEnum.Tout); }
        }

        #endregion

        #region Data Providers

        /// <summary>
        /// Each provider getter calls InstanceFor on every access instead of storing the result in
        /// a field. Whether repeated reads return the same object depends on InstanceFor.
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        public ProduitDataProvider ProduitDataProvider
        {
            get { return InstanceFor<ProduitDataProvider>(); }
        }

        private CommonDataProvider CommonDataProvider
        {
            get { return InstanceFor<CommonDataProvider>(); }
        }

        private ImpressionCarnetCmdDataProvider ImpressionCarnetCmdDataProvider
        {
            get { return InstanceFor<ImpressionCarnetCmdDataProvider>(); }
        }

        private StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }

        #endregion

        #region Etats

        /// <summary>
        /// Named State objects created once per module instance. This part of the class only
        /// creates them and never enters or checks them.
        /// </summary>
        private State EnChangementModeCalculState = new State("EnChangementModeCalcul");
        private State EnChargementProduitIdAutomatique = new State("EnChargementProduitIdAutomatique");
        private State NePasLancerChargementDonnees = new State("NePasLancerChargementDonnees");

        #endregion

        #region Constructeur & Initialisation

        /// <summary>
        /// Typed wrapper over ModeOuvertureProperty. Until something assigns it, it reads
        /// ModeOuvertureConsultationStock.Normal, the default given where the descriptor is
        /// declared.
        /// </summary>
        public ModeOuvertureConsultationStock ModeOuverture
        {
            get { return this.GetValue<ModeOuvertureConsultationStock>(ModeOuvertureProperty); }
            set { this.SetValue<ModeOuvertureConsultationStock>(ModeOuvertureProperty, value); }
        }

        /// <summary>
        /// NotNotifyEditing is passed to the base module. All setup below, including the default
        /// filter values, runs inside the constructor, so the module is fully initialised before
        /// any caller gets it.
        /// </summary>
        public ConsultStockModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Two nested try/finally blocks pair the setup steps with their cleanup.
            // Wait.EnableWaitStatus is undone by DisableWaitStatus in the outer finally, and the
            // progress display started below is stopped in the inner finally. Both run even if
            // InitialiserDonnees or ThrowBusinessResult throws.
            Wait wait = new Wait();
            Wait.EnableWaitStatus();
            try
            {
                // Progress runs on a 0–100 scale with a message fetched through
                // ObtenirResource("ChargementDonnees"). The later Position values of 10, 20 and 50
                // mark the steps reached before wait.Stop closes the display.
                wait.Start(WaitOptions.ShowProgress, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")));
                try
                {
                    wait.Position = 10;

                    // Lookup depot
                    DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<DepotLookupFilter>>(ConsultStockModule_Initialize);
                    // permet de forcer la validation des filtres : indispensable lorsqu'on appuie sur les raccourcis clavier !
                    Manager.PreviewCommandExecuted += new EventHandler<PreviewCommandEventArgs>(Manager_PreviewCommandExecuted);

                    // Filtres
                    SocieteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, Guid?>>(SocieteIdProperty_Changed);
                    // These Changed events belong to static descriptor objects shared by all
                    // module instances. Each construction therefore attaches this instance's
                    // handler to a shared object rather than to per-instance state.
                    DepotIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, Guid?>>(DepotIdProperty_Changed);
                    AfficherLotsStockZeroProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(AfficherLotsStockZeroProperty_Changed);
                    // IsExpanded lives on each ConsultStockElementView row, not on the module.
                    // This handler fires for expand and collapse changes on rows of type
                    // ConsultStockElementView.
                    ConsultStockElementView.IsExpandedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockElement, ConsultStockElementView, bool>>(IsExpandedProperty_Changed);

                    // Runs when a ConsultStockElementView instance is initialised, so per-row
                    // setup can happen as rows of the Stocks list are created.
                    ConsultStockElementView.ConsultStockElementViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ConsultStockElement, ConsultStockElementView>>(ConsultStockElementViewInstance_Initialized);

                    // Watches the stock unit chosen on the ConsultStockParam reference. A change
                    // in unit is reported to the module even though the value sits on the
                    // parameter view.
                    ConsultStockParamView.UniteStockIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockParam, ConsultStockParamView, string>>(UniteStockIdProperty_Changed);
                    // The selection handler is attached before any data is loaded, so a selection
                    // made by InitialiserDonnees already triggers its highlight and collapse
                    // logic.
                    ElementSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, ConsultStockElementView>>(ElementSelectionneProperty_Changed);

                    ConsultStockInfosVitiView.ConsultStockInfosVitiViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ConsultStockInfosViti, ConsultStockInfosVitiView>>(ConsultStockInfosVitiViewInstance_Initialized);

                    // The composition-code list returned by DonnerListe is not kept. Only resultat
                    // is handed to ThrowBusinessResult, and that happens before InitialiserDonnees
                    // runs.
                    BusinessResult resultat;
                    ProduitDataProvider.CompoCodeUIService.DonnerListe(out resultat);
                    ThrowBusinessResult(resultat);

                    wait.Position = 20;

                    // The detail-toggle handlers are attached only after this call. Any changes
                    // that initialisation makes to DetailParEtatFiscal, DetailParQuantite,
                    // DetailParDetentionDroit, the two expanded flags or the Commande/Reservation
                    // selection do not reach those handlers.
                    InitialiserDonnees();

                    wait.Position = 50;

                    DetailParEtatFiscalProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(DetailParEtatFiscalProperty_Changed);
                    DetailParQuantiteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(DetailParQuantiteProperty_Changed);
                    DetailParDetentionDroitProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(DetailParDetentionDroitProperty_Changed);
                    DetailParDepotExpandedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(DetailParDepotExpandedProperty_Changed);
                    DetailParDocumentExpandedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(DetailParDocumentExpandedProperty_Changed);

                    // EstDetailParCommandeSelectionne starts at true and
                    // EstDetailParReservationSelectionne at false. Before any user action the
                    // order detail is the selected one, and only a change from those defaults
                    // raises these events.
                    EstDetailParCommandeSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(EstDetailParCommandeSelectionneProperty_Changed);
                    EstDetailParReservationSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool>>(EstDetailParReservationSelectionneProperty_Changed);

                    // valeurs par défaut
                    this.BeginEdit();
                    // BeginEdit is called first, and SocieteIdProperty_Changed was attached
                    // earlier. Assigning the company that entered the application is therefore a
                    // change the handler sees, not a silent initial value.
                    SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
                    // The depot filter starts on "all depots", so the first consultation is not
                    // limited to a single depot even though a DepotId lookup is wired.
                    FiltrerSurTousLesDepots = true;
                }
                finally
                {
                    wait.Stop();
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        #endregion

        #region Propriétés & Filtrage

        /// <summary>
        /// Instance descriptor for the ConsultStockUI entity behind this module. The other
        /// descriptors in this region name their properties with strings that become the property
        /// names.
        /// </summary>
        public static EntityInstanceProperty<ConsultStockUI, ConsultStockModule> ConsultStockUIViewInstance = new EntityInstanceProperty<ConsultStockUI, ConsultStockModule>();

        /// <summary>
        /// Single reference to the consultation parameters. The constructor watches
        /// UniteStockIdProperty on its view, so changing the unit there reaches the module.
        /// </summary>
        public static EntityReferenceProperty<ConsultStockUI, ConsultStockModule, ConsultStockParam, ConsultStockParamView> ConsultStockParamProperty = new EntityReferenceProperty<ConsultStockUI, ConsultStockModule, ConsultStockParam, ConsultStockParamView>("ConsultStockParam");

        /// <summary>
        /// List of stock rows shown by the module. Each row view raises Initialized when created
        /// and IsExpanded changes when toggled, and both are handled by this module.
        /// </summary>
        public static EntityListProperty<ConsultStockUI, ConsultStockModule, ConsultStockElement, ConsultStockElementView> StocksProperty = new EntityListProperty<ConsultStockUI, ConsultStockModule, ConsultStockElement, ConsultStockElementView>("Stocks");

        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, bool> DetailParEtatFiscalProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, bool>("DetailParEtatFiscal");

        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, bool> DetailParDetentionDroitProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, bool>("DetailParDetentionDroit");

        /// <summary>
        /// Date of the last stock movement. It is held as a view-only value rather than an entity
        /// value like the detail flags around it.
        /// </summary>
        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, DateTime> DtDernierMvtStockProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, DateTime>("DtDernierMvtStock");

        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, bool> DetailParQuantiteProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, bool>("DetailParQuantite");

        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> DetailParDepotExpandedProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("DetailParDepotExpanded");

        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> DetailParDocumentExpandedProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("DetailParDocumentExpanded");

        /// <summary>
        /// N° société en cours de consultation.
        /// </summary>
        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, Guid?> SocieteIdProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, Guid?>("SocieteId");

        /// <summary>
        /// N° dépot en cours de consultation.
        /// </summary>
        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, Guid?> DepotIdProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, Guid?>("DepotId");

        /// <summary>
        /// Boolean switch for showing lots with zero stock; AfficherLotsStockZeroProperty_Changed
        /// is attached to it in the constructor.
        /// </summary>
        public static EntityValueProperty<ConsultStockUI, ConsultStockModule, bool> AfficherLotsStockZeroProperty = new EntityValueProperty<ConsultStockUI, ConsultStockModule, bool>("AfficherLotsStockZero");

        /// <summary>
        /// The extra true argument sets the default, making order detail the selected tab. The
        /// reservation flag below has no default argument.
        /// </summary>
        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> EstDetailParCommandeSelectionneProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("EstDetailParCommandeSelectionne", true);

        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> EstDetailParReservationSelectionneProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("EstDetailParReservationSelectionne");

        /// <summary>
        /// Propriété spécifiant s'il faut filter sur toutes les sociétés
        /// </summary>
        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> FiltrerSurToutesLesSocietesProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("FiltrerSurToutesLesSocietes");

        /// <summary>
        /// Propriété spécifiant s'il faut filter sur tous les dépots
        /// </summary>
        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, bool> FiltrerSurTousLesDepotsProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, bool>("FiltrerSurTousLesDepots");

        /// <summary>
        /// Propriété représentant l'ensemble des filtres sociétés stock dépot
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreSocietesStockDepotProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreSocietesStockDepot");
        /// <summary>
        /// Propriété représentant l'ensemble des filtres dépots stock dépot
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreDepotsStockDepotProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreDepotsStockDepot");
        /// <summary>
        /// Propriété représentant l'ensemble des filtres emplacements stock dépot
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreEmplacementsStockDepotProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreEmplacementsStockDepot");

        /// <summary>
        /// Propriété représentant l'ensemble des filtres sociétés détail document
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreSocietesDetailDocProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreSocietesDetailDoc");
        /// <summary>
        /// Propriété représentant l'ensemble des filtres dépots détail document
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreDepotsDetailDocProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreDepotsDetailDoc");
        /// <summary>
        /// Propriété représentant l'ensemble des filtres emplacements détail document
        /// </summary>
        public static EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid> FiltreEmplacementsDetailDocProperty = new EntityListPrimitiveProperty<ConsultStockUI, ConsultStockModule, Guid>("FiltreEmplacementsDetailDoc");

        /// <summary>
        /// Unlike its neighbours, this descriptor and the next take only the module type, without
        /// ConsultStockUI. The selected row is typed as ConsultStockElementView, and its parent row
        /// is what gets highlighted.
        /// </summary>
        public static ViewValueProperty<ConsultStockModule, ConsultStockElementView> ElementSelectionneProperty = new ViewValueProperty<ConsultStockModule, ConsultStockElementView>("ElementSelectionne");
        /// <summary>
        /// Not a state but a toggle. ElementSelectionneProperty_Changed inverts it on every
        /// selection change, so watchers of this property are told whenever the selection moves.
        /// </summary>
        public static ViewValueProperty<ConsultStockModule, bool> EstChangementElementSelectionneProperty = new ViewValueProperty<ConsultStockModule, bool>("EstChangementElementSelectionne");

        /// <summary>
        /// Normal is the default opening mode, and ModeOuverture above reads it through GetValue.
        /// </summary>
        public static ViewValueProperty<ConsultStockUI, ConsultStockModule, ModeOuvertureConsultationStock> ModeOuvertureProperty = new ViewValueProperty<ConsultStockUI, ConsultStockModule, ModeOuvertureConsultationStock>("ModeOuverture", ModeOuvertureConsultationStock.Normal);

        #endregion

        #region Commandes

        /// <summary>
        /// Each command binds a static Execute handler and, for most, a CanExecute handler. The two
        /// filter commands, RafraichirDonnees and OuvrirParametrageStock, give no CanExecute
        /// delegate.
        /// </summary>
        public static ViewCommandProperty<ConsultStockModule> AppliquerFiltreCmdResCommandProperty = new ViewCommandProperty<ConsultStockModule>("AppliquerFiltreCmdResCommand", AppliquerFiltreCmdResCommandProperty_Execute);

        public static ViewCommandProperty<ConsultStockModule> AppliquerFiltreDetailDepotCommandProperty = new ViewCommandProperty<ConsultStockModule>("AppliquerFiltreDetailDepotCommand", AppliquerFiltreDetailDepotCommandProperty_Execute);

        public static ViewCommandProperty<ConsultStockModule> EtatStockCommandProperty = new ViewCommandProperty<ConsultStockModule>("EtatStockCommand", EtatStockCommandProperty_Execute, EtatStockCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> InventaireCommandProperty = new ViewCommandProperty<ConsultStockModule>("InventaireCommand", InventaireCommandProperty_Execute, InventaireCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> RafraichirDonneesCommandProperty = new ViewCommandProperty<ConsultStockModule>("RafraichirDonneesCommand", RafraichirDonneesCommandProperty_Execute);

        public static ViewCommandProperty<ConsultStockModule> ImprimerCarnetCommandeCommandProperty = new ViewCommandProperty<ConsultStockModule>("ImprimerCarnetCommandeCommand", ImprimerCarnetCommandeCommandProperty_Execute, ImprimerCarnetCommandeCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> ModifierReservationCommandProperty = new ViewCommandProperty<ConsultStockModule>("ModifierReservationCommand", ModifierReservationCommandProperty_Execute, ModifierReservationCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> ModifierCommandeCommandProperty = new ViewCommandProperty<ConsultStockModule>("ModifierCommandeCommand", ModifierCommandeCommandProperty_Execute, ModifierCommandeCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> OuvrirTravauxArticleCommandProperty = new ViewCommandProperty<ConsultStockModule>("OuvrirTravauxArticleCommand", OuvrirTravauxArticleCommandProperty_Execute, OuvrirTravauxArticleCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> OuvrirStockNomenclatureCommandProperty = new ViewCommandProperty<ConsultStockModule>("OuvrirStockNomenclatureCommand", OuvrirStockNomenclatureCommandProperty_Execute, OuvrirStockNomenclatureCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> OuvrirFicheArticleCommandProperty = new ViewCommandProperty<ConsultStockModule>("OuvrirFicheArticleCommand", OuvrirFicheArticleCommandProperty_Execute, OuvrirFicheArticleCommandProperty_CanExecute);

        public static ViewCommandProperty<ConsultStockModule> OuvrirParametrageStockCommandProperty = new ViewCommandProperty<ConsultStockModule>("OuvrirParametrageStockCommand", OuvrirParametrageStockCommandProperty_Execute);

        #endregion

        #region EventHandler

        /// <summary>
        /// Keeps at most one parent row in bold by demoting the previous selection's parent and
        /// promoting the new one's. Only parents that are ConsultStockElementView with a
        /// ConsultStockCritere other than Aucun are restyled.
        /// </summary>
        private void ElementSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, ConsultStockElementView> e)
        {
            // OldValue is null on the first selection, and top-level rows may have no ParentView,
            // so each is checked before casting. A parent with critere Aucun keeps its weight
            // unchanged.
            if (e.OldValue != null && e.OldValue.ParentView != null && e.OldValue.ParentView is ConsultStockElementView && (e.OldValue.ParentView as ConsultStockElementView).ConsultStockCritere != ConsultStockCritere.Aucun)
            {
                (e.OldValue.ParentView as ConsultStockElementView).FontWeightDonnees = FontWeights.Normal;
            }

            // The is test on CurrentValue also rejects null, so clearing the selection only
            // removes the old bold weight. If old and new rows share a parent, the Normal set
            // above is immediately replaced by Bold.
            if (e.CurrentValue is ConsultStockElementView && (e.CurrentValue.ParentView is ConsultStockElementView) && (e.CurrentValue.ParentView as ConsultStockElementView).ConsultStockCritere != ConsultStockCritere.Aucun)
            {
                (e.CurrentValue.ParentView as ConsultStockElementView).FontWeightDonnees = FontWeights.Bold;
            }

            // Both detail panels close on every selection change, even when the same parent stays
            // selected, so details from the previous row do not stay open.
            DetailParDepotExpanded = false;
            DetailParDocumentExpanded = false;

            // Inverting rather than setting true makes every selection an actual value change. For
            // example, three selections in a row take the flag from false to true, then false,
            // then true.
            EstChangementElementSelectionne = !EstChangementElementSelectionne;
        }
        #endregion
    }
}
