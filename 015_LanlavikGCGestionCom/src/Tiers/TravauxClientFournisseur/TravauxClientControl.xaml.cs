/*
 * Hosts two client grids, a main list (xListeClient) and a temporary working list
 * (xListeClientTemporaire), and carries out export, clipboard, print and select-all requests on
 * either grid for the module held in DataContext. On its first Loaded with a module, the control
 * runs the module's migration report action if one is set, registers itself with the module,
 * subscribes to the module's column format events, and starts the default sort. Double-clicking a
 * grid opens the client entry form for the current item of the selected tab. Reordering columns
 * marks the visual filter as edited. The second class is an entity view over
 * TravauxClientFournisseurFiltre, and it copies a few flags from the entity into its sub-filter
 * views when an instance is initialized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls;
using DataGrid=Microsoft.Windows.Controls.DataGrid;
using DataGridColumnEventArgs = Microsoft.Windows.Controls.DataGridColumnEventArgs;
using Action = System.Action;
using ApplicationResources = Lanlavik.ApplicationResources;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    /// <summary>
    /// Interaction logic for TravauxClientControl.xaml
    /// </summary>
    public partial class TravauxClientControl : ControlAvecEtatFenetreBase,  ITravauxClientFournisseur
    {
        /// <summary>
        /// Both Module and TravauxModule cast the same DataContext to different interfaces, so the
        /// module must implement both. The cast throws InvalidCastException for any other type and
        /// yields null when DataContext is null.
        /// </summary>
        public ISaisieAvecFiltreSurColonnesDynamiquesModule Module { get { return (ISaisieAvecFiltreSurColonnesDynamiquesModule)DataContext; } }

        #region ITravauxClientControl Membres
        public ITravauxClientFournisseurModule TravauxModule { get { return (ITravauxClientFournisseurModule)DataContext; } }

        #endregion

        #region ITravauxTiersControl Membres



        /// <summary>
        /// Loaded is hooked before InitializeComponent. The inner grid handlers can only be
        /// attached afterwards, because the named child controls exist only once the XAML is
        /// loaded. Both grids share the same double-click and reorder handlers.
        /// </summary>
        public TravauxClientControl()
        {
            Loaded += TravauxClientControl_Loaded;
            InitializeComponent();
            xListeClient.xExtendedDataGrid.MouseDoubleClick += XExtendedDataGrid_MouseDoubleClick;
            xListeClientTemporaire.xExtendedDataGrid.MouseDoubleClick += XExtendedDataGrid_MouseDoubleClick;
            xListeClient.xExtendedDataGrid.ColumnReordered += XExtendedDataGrid_ColumnReordered;
            xListeClientTemporaire.xExtendedDataGrid.ColumnReordered += XExtendedDataGrid_ColumnReordered;
        }

        /// <summary>
        /// Loaded can fire more than once, for example when the control re-enters the visual tree.
        /// The null test on the module's ITravauxClientFournisseur therefore makes setup run only
        /// once per module. Assigning this marks setup as done and prevents duplicate event
        /// subscriptions. If the module already holds another control, this instance is never
        /// registered.
        /// </summary>
        private void TravauxClientControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (TravauxModule.ITravauxClientFournisseur == null)
            {
                // The delegate is copied to a local before the null test, so the check and the
                // call use the same value.
                Action action = TravauxModule.AfficherRapportMigrationAction;
                if (action != null) action();

                TravauxModule.ITravauxClientFournisseur = this;
                Module.ChargerColonnesDynamiquesFormatState += Module_ChargerColonnesDynamiquesFormatState;
                Module.AppliquerColonnesDynamiquesFormatState += Module_AppliquerColonnesDynamiquesFormatState;

                // The cached format state goes only to the main grid here. The temporary grid
                // receives a format state only through the AppliquerColonnesDynamiquesFormatState
                // event.
                if(Module.CacheColonnesDynamiquesFormatState != null)
                {
                    xListeClient.AppliquerFormatState(Module.CacheColonnesDynamiquesFormatState);
                }
                //On lance de l'extérieur
                Module.AppliquerColonnesDynamiquesSortDescriptionParDefaut();

            }
        }

        /// <summary>
        /// Answers the module's request for the current column layout. The layout is read from the
        /// main grid only, so the temporary grid's layout is never saved through this path.
        /// </summary>
        private void Module_ChargerColonnesDynamiquesFormatState(object sender, ColonnesDynamiquesFormatStateEventArgs e)
        {
            e.FormatState = xListeClient.DonnerColonnesDynamiquesFormatState();
        }

        /// <summary>
        /// Applies the same format state to both grids so that their columns stay aligned.
        /// </summary>
        private void Module_AppliquerColonnesDynamiquesFormatState(object sender, ColonnesDynamiquesFormatStateEventArgs e)
        {
            xListeClient.AppliquerFormatState(e.FormatState);
            xListeClientTemporaire.AppliquerFormatState(e.FormatState);
        }

        /// <summary>
        /// The sender is ignored. Which item is opened depends on the module's OngletSelectionne,
        /// not on the grid that was clicked. If the tab is ListeTierNormale, Items.CurrentItem.Code
        /// is used; otherwise ItemsTravail.CurrentItem.Code is used. When that current item is
        /// null, no form opens.
        /// </summary>
        private void XExtendedDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var paramUI = new ParamClientFournisseurUI();
            // This is a direct cast, so a DataContext of another type throws, while a null
            // DataContext passes through to the check below.
            var travauxContext = ((TravauxClientModule)DataContext);
            if (travauxContext != null)
            {
                object itemCourant = travauxContext.OngletSelectionne == OngletSelectionneTravauxTiersEnum.ListeTierNormale ? (object)travauxContext.Items.CurrentItem : travauxContext.ItemsTravail.CurrentItem;
                if (itemCourant == null) return;
                paramUI.CodeTiers = travauxContext.OngletSelectionne == OngletSelectionneTravauxTiersEnum.ListeTierNormale ? travauxContext.Items.CurrentItem.Code : travauxContext.ItemsTravail.CurrentItem.Code;

                UIFormProxy<SaisieClientFormProxy>.Instance.Show(paramUI);
            }
        }

        /// <summary>
        /// Any column drag in either grid sets EstEditeFiltre, so the visual filter manager treats
        /// the current filter layout as modified. A null DataContext skips this step.
        /// </summary>
        private void XExtendedDataGrid_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            var context = (TravauxClientModule)DataContext;
            if (context != null)
            {
                context.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }

        /// <summary>
        /// Whether the export can run is judged on the main grid and its ItemsSource alone, even
        /// though an export method also exists for the temporary grid.
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get { return OfficeHelper.PasteInExcelCanExecute(this, xListeClient.xExtendedDataGrid, xListeClient.xExtendedDataGrid.ItemsSource); }
        }
        /// <summary>
        /// Each export, copy, print and select-all operation comes in a pair: one acts on the main
        /// grid and the other on the temporary grid.
        /// </summary>
        public void ExporterContenuGrilleListeTiersDansExcel()
        {
            Lanlavik.Windows.Data.GCOfficeHelper.ExporterVersExcel(xListeClient.xExtendedDataGrid);
        }
        public void ExporterContenuGrilleListeTiersTemporaireDansExcel()
        {
            Lanlavik.Windows.Data.GCOfficeHelper.ExporterVersExcel(xListeClientTemporaire.xExtendedDataGrid);
        }

        public void CopierSelectionGrilleListeTiersDansPressePapiers()
        {
            Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(xListeClient.xExtendedDataGrid);
        }
        public void CopierSelectionGrilleListeTiersTemporaireDansPressePapiers()
        {
            Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(xListeClientTemporaire.xExtendedDataGrid);
        }

        /// <summary>
        /// The ImpressionExtendedDataGrid is disposed after each print by the using block.
        /// itemSelectionneEstLigneCourante is passed through unchanged to PrintGrid.
        /// </summary>
        public void ImprimerGrilleListeTiers(bool itemSelectionneEstLigneCourante)
        {
            using (ImpressionExtendedDataGrid iedg = new ImpressionExtendedDataGrid())
            {
                iedg.PrintGrid(xListeClient.xExtendedDataGrid, ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.ListeClients"),true,itemSelectionneEstLigneCourante );
            }
        }
        /// <summary>
        /// Uses the same title resource key as the main grid print, so both printouts carry the
        /// same heading.
        /// </summary>
        public void ImprimerGrilleListeTiersTemporaire(bool itemSelectionneEstLigneCourante)
        {
            using (ImpressionExtendedDataGrid iedg = new ImpressionExtendedDataGrid())
            {
                iedg.PrintGrid(xListeClientTemporaire.xExtendedDataGrid, ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.ListeClients"), true, itemSelectionneEstLigneCourante);
            }
        }
        /// <summary>
        /// Runs the grid's SelectedAllCommand with a null parameter.
        /// </summary>
        public void SelectionnerTousItems()
        {
            xListeClient.xExtendedDataGrid.SelectedAllCommand.Execute(null);
        }

        public void SelectionnerTousItemsTemporaires()
        {
            xListeClientTemporaire.xExtendedDataGrid.SelectedAllCommand.Execute(null);
        }

        #endregion
        
    }


    /// <summary>
    /// Entity view whose properties are reached through static descriptors, each keyed by a
    /// property name string. Getters and setters go through the base GetValue and SetValue methods
    /// instead of fields.
    /// </summary>
    public class TravauxClientFournisseurFiltreView : EntityViewBase<TravauxClientFournisseurFiltre>
    {
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView> TravauxClientFournisseurFiltreViewInstance = new EntityInstanceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView>();
        /// <summary>
        /// The static constructor runs once per type, before the class is first used. The
        /// Initialized handler is therefore attached a single time and applies to every instance
        /// that the descriptor initializes.
        /// </summary>
        static TravauxClientFournisseurFiltreView()
        {
            TravauxClientFournisseurFiltreViewInstance.Initialized += TravauxClientFournisseurFiltreViewInstance_Initialized;
        }

        /// <summary>
        /// Reads EstVisible, PossedeMail and EstAvecContact from the underlying entity's
        /// sub-filters and pushes them into the matching sub-views. This relies on FiltreStandard
        /// and FiltreGRC being available on both the entity and the view at the time the handler
        /// runs.
        /// </summary>
        static void TravauxClientFournisseurFiltreViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView> e)
        {
            var entite = e.EntityView.Entity;
            //initialisation des valeurs non présentes en base 
            e.EntityView.FiltreStandard.MettreAJourEstVisible(entite.FiltreStandard.EstVisible, false);
            e.EntityView.FiltreStandard.MettreAJourPossedeMail(entite.FiltreStandard.PossedeMail, false);
            e.EntityView.FiltreGRC.MettreAJourEstAvecContact(entite.FiltreGRC.EstAvecContact, false);

        }
        #region TypeTiers Property

        /// <summary>
        /// The string "TypeTiers" names the property the descriptor is bound to.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, TypeTiersEnum>("TypeTiers");

        /// <summary>
        /// TypeTiers can be both read and set through the view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum TypeTiers { get { return base.GetValue<TypeTiersEnum>(TypeTiersProperty); } set { base.SetValue<TypeTiersEnum>(TypeTiersProperty, value); } }

        #endregion

        #region FiltrePersonnalise Property

        /// <summary>
        /// Reference descriptors expose a nested view of a related entity. The matching CLR
        /// properties below have getters only, so callers change the sub-filter's contents, not the
        /// reference itself.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurFiltrePersonnalise, ClientFournisseurFiltrePersonnaliseView> FiltrePersonnaliseProperty = new EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurFiltrePersonnalise, ClientFournisseurFiltrePersonnaliseView>("FiltrePersonnalise");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurFiltrePersonnaliseView FiltrePersonnalise { get { return base.GetValue<ClientFournisseurFiltrePersonnaliseView>(FiltrePersonnaliseProperty); } }

        #endregion

        #region FiltreStandard Property

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurFiltre, ClientFournisseurFiltreView> FiltreStandardProperty = new EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurFiltre, ClientFournisseurFiltreView>("FiltreStandard");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurFiltreView FiltreStandard { get { return base.GetValue<ClientFournisseurFiltreView>(FiltreStandardProperty); } }

        #endregion

        #region FiltreClientVentes Property

        /// <summary>
        /// FiltreClientVentes gets no extra initialization in the Initialized handler, unlike
        /// FiltreStandard and FiltreGRC.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientVentesFiltre, ClientVentesFiltreView> FiltreClientVentesProperty = new EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientVentesFiltre, ClientVentesFiltreView>("FiltreClientVentes");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientVentesFiltreView FiltreClientVentes { get { return base.GetValue<ClientVentesFiltreView>(FiltreClientVentesProperty); } }

        #endregion

        #region FiltreGRC Property

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView> FiltreGRCProperty = new EntityReferenceProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView>("FiltreGRC");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurGRCFiltreView FiltreGRC { get { return base.GetValue<ClientFournisseurGRCFiltreView>(FiltreGRCProperty); } }

        #endregion

        #region NombreTiersMax Property

        /// <summary>
        /// Typed as Nullable&lt;int&gt;, so the view can hold an unset value as well as a number.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, Nullable<int>> NombreTiersMaxProperty = new EntityValueProperty<TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, Nullable<int>>("NombreTiersMax");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NombreTiersMax { get { return base.GetValue<Nullable<int>>(NombreTiersMaxProperty); } set { base.SetValue<Nullable<int>>(NombreTiersMaxProperty, value); } }

        #endregion

    }
}
