/*
 * Shows a modal product lookup with two grids, a simple one and a stock one, and only one of them
 * holds data at a time, chosen by Module.ModeAffichage. On Loaded it binds the active grid to the
 * module's Items, reapplies the module's first sort to the column headers, and builds a
 * QueryControl whose search plugin works on Code and LibCourt. It then attaches the search to the
 * current grid and restores the earlier selection. Changing tabs rebinds the grids and moves the
 * search to the other grid, and sorting one grid copies its sort arrows to the other. Enter picks
 * the current row and Escape cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Controls;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Logique d'interaction pour ProduitListeLookupControl.xaml
    /// </summary>
    public partial class ProduitListeLookupControl : UIFormLookupContainerBase
    {
        public ProduitListeLookupControl()
        {
            // Set before InitializeComponent so that Sorted events raised while the XAML loads,
            // and during the Loaded setup, are ignored by the two sort sync handlers. The flag is
            // cleared at the end of the Loaded handler.
            _enChargementVisuel = true;
            this.InitializeComponent();
            // The handler is kept in a field so the Loaded handler can unsubscribe itself, which
            // makes the setup run only on the first load.
            _loadedEventHandler = new RoutedEventHandler(this.ProduitStockLookupControl_Loaded);
            this.Loaded += _loadedEventHandler;

            xDataGridListeSimple.Sorted += _xDataGridListeSimple_Sorted;
            xDataGridListeStock.Sorted += _xDataGridListeStock_Sorted;
            this.Unloaded += new RoutedEventHandler(ProduitStockLookupControl_Unloaded);
        }

        /// <summary>
        /// Detaches the resolver, the grid and the plugins from the search control that was built
        /// in the Loaded handler.
        /// </summary>
        void ProduitStockLookupControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _searchPlugin.Resolver = null;
            _searchControl.AttachedDataGrid = null;
            _searchControl.DetachAllPlugins();
        }


        /// <summary>
        /// Copies the stock grid's Code and LibCourt sort directions onto the matching columns of
        /// the simple grid. _enSynchroTri is reset in finally even if an assignment throws, and it
        /// stops the two Sorted handlers from triggering each other.
        /// </summary>
        void _xDataGridListeStock_Sorted(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            if (!_enSynchroTri && !_enChargementVisuel)
            {
                _enSynchroTri = true;
                try
                {
                    xColonneCodeSimple.SortDirection = xColonneCodeStock.SortDirection;
                    xColonneLibCourt.SortDirection = xColonneLibCourtStock.SortDirection;
                }
                finally
                {
                    _enSynchroTri = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the stock handler. It copies the simple grid's sort directions onto the stock
        /// grid's columns under the same guard.
        /// </summary>
        void _xDataGridListeSimple_Sorted(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            if (!_enSynchroTri && !_enChargementVisuel)
            {
                _enSynchroTri = true;
                try
                {
                    xColonneCodeStock.SortDirection = xColonneCodeSimple.SortDirection;
                    xColonneLibCourtStock.SortDirection = xColonneLibCourt.SortDirection;
                }
                finally
                {
                    _enSynchroTri = false;
                }
            }
        }

        /// <summary>
        /// Returns the simple grid for Simple mode and the stock grid for any other mode value.
        /// </summary>
        ExtendedDataGrid _gridCourante
        {
            get
            {
                if (Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple)
                {
                    return xDataGridListeSimple;
                }
                else
                {
                    return xDataGridListeStock;
                }
            }
        }
        void ProduitStockLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set only when the module has no sort yet. In that case the Code column of the
            // current grid gets an ascending arrow further down.
            var bPremierChargement = false;
            // Takes a copy of the module's selection before the grid is bound. The copy is handed
            // back to AppliquerSelection once Loaded-priority work runs.
            var lstKey = new List<Data.EntityKey>();
            lstKey.AddRange(Module.Selection);

            AppliquerSourceDonneesGrille();

            if (this.Module != null && this.Module.Items != null && this.Module.Items.SortDescriptions != null && this.Module.Items.SortDescriptions.Count > 0)
            {
                AppliqueTriSurColonne(this.Module.Items.SortDescriptions[0]);
            }

            _plugins = new List<IQueryPlugin>();

            _searchPlugin = new SearchPlugin();
            _searchPlugin.AutoCompletion = false;
            // Both grids share the resolver taken from the simple grid's DataContext.
            _searchPlugin.Resolver = xDataGridListeSimple.DataContext as ISearchResolver;
            _searchPlugin.Orientation = SearchOrientation.Contains;

            // Code is the default search column and LibCourt the second one. CanUserChoose is
            // false on both.
            var col1 = new QueryColumnDescription();
            col1.Index = 0;
            col1.IsDefault = true;
            col1.CanUserChoose = false;
            col1.Path = "Code";
            col1.Label = "Code";

            var col2 = new QueryColumnDescription();
            col2.Index = 1;
            col2.IsDefault = false;
            col2.CanUserChoose = false;
            col2.Path = "LibCourt";
            col2.Label = "LibCourt";

            if (this.Module == null || this.Module.Items == null || this.Module.Items.SortDescriptions == null || this.Module.Items.SortDescriptions.Count <= 0)
            {
                bPremierChargement = true;
            }

            _searchPlugin.ColumnDescriptions.Add(col1);
            _searchPlugin.ColumnDescriptions.Add(col2);

            _plugins.Add(_searchPlugin);
            
            _searchControl = new QueryControl();
            _searchControl.AttachPlugins(_plugins);

            _searchControl.AttachedDataGrid = _gridCourante;

            this.xLookupControl.SearchPart = _searchControl;

            // Example: on a first opening in Simple mode with no sort descriptions, the simple
            // grid's Code header shows an ascending arrow.
            if (bPremierChargement)
            {
                if (_gridCourante == xDataGridListeSimple)
                {
                    xColonneCodeSimple.SortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    xColonneCodeStock.SortDirection = ListSortDirection.Ascending;
                }
            }

            // Extended selection mode means several rows can be selected. In that mode
            // CurrentRowInSelection is turned off on both grids.
            if (this.Module != null && this.Module.SelectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Extended)
            {
                xDataGridListeSimple.CurrentRowInSelection = false;
                xDataGridListeStock.CurrentRowInSelection = false;
            }

            // Both actions are queued at Loaded priority, so they run after the current loading
            // pass. They share a priority, so they run in queue order: the selection is restored
            // first, then the search box gets focus.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    this.Module.AppliquerSelection(lstKey);
                }), System.Windows.Threading.DispatcherPriority.Loaded);

            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                _searchControl.Focus();
            }), System.Windows.Threading.DispatcherPriority.Loaded);

            // After this line the handler cannot run again. Clearing _enChargementVisuel from here
            // on lets the Sorted handlers keep the two grids in step.
            this.Loaded -= _loadedEventHandler;
            _enChargementVisuel = false;
        }

        #region FormUIBehavior

        protected override LookupUIMode Mode
        {
            get { return Lanlavik.Windows.Lookups.LookupUIMode.Modal; }
        }

        #endregion // FormUIBehavior

        #region Propriétés de la Form

        /// <summary>
        /// Returns null when the DataContext is not a ProduitListeLookupModule.
        /// </summary>
        new public ProduitListeLookupModule Module
        {
            get
            {
                return this.DataContext as ProduitListeLookupModule;
            }
        }

        protected override System.Windows.ResizeMode ResizeMode
        {
            get
            {
                return System.Windows.ResizeMode.CanResizeWithGrip;
            }
        }

        #endregion

        #region Synchro tri / langage commun
        // En DataGrid 2010, le tri ne fonctionne que sur 1 colonne, d'où l'obligation d'avoir un tri commun.
        void ExtendedTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from any Selector inside the tabs, including the
            // DataGrids. Only events raised by the tab control itself are handled here.
            if (e.Source is ExtendedTabControl)
            {
                // Rafraichissement de la liste
                if (_searchControl != null && this.Module != null && (this.Module.ModeAffichage != _dernierModeAffichage || (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple && xDataGridListeSimple.ItemsSource == null) || (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.PopupFluxMouvtStockExport && xDataGridListeStock.ItemsSource == null)))
                {
                    // Reached only once the Loaded setup has built _searchControl. It also needs
                    // either a mode that differs from the last one handled, or an active grid that
                    // has no ItemsSource. Example: going from Simple to PopupFluxMouvtStockExport
                    // binds the stock grid, empties the simple grid and moves the search onto the
                    // stock grid.
                    AppliquerSourceDonneesGrille();

                    if (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple)
                    {
                        _searchControl.AttachedDataGrid = xDataGridListeSimple;
                        _dernierModeAffichage = ProduitListeModeAffichageEnum.Simple;
                    }
                    else
                    {
                        _searchControl.AttachedDataGrid = xDataGridListeStock;
                        _dernierModeAffichage = ProduitListeModeAffichageEnum.PopupFluxMouvtStockExport;
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the grids for the current mode and keeps the module's sort. The first sort
        /// description is captured before any rebinding, the grid for the current mode is bound to
        /// "Items" only if it is unbound, the other grid's ItemsSource is set to null, and then the
        /// captured sort is reapplied. With no sort, dernierTri keeps a null PropertyName, so
        /// AppliqueTriSurColonne does nothing. A mode other than the two tested values leaves both
        /// grids as they were.
        /// </summary>
        void AppliquerSourceDonneesGrille()
        {
            SortDescription dernierTri = new SortDescription();

            if (this.Module != null && this.Module.Items != null && this.Module.Items.SortDescriptions != null && this.Module.Items.SortDescriptions.Count > 0)
            {
                dernierTri.PropertyName = this.Module.Items.SortDescriptions[0].PropertyName;
                dernierTri.Direction = this.Module.Items.SortDescriptions[0].Direction;
            }


            if (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple)
            {
                if (xDataGridListeSimple.ItemsSource == null)
                {
                    DataLink binder = new DataLink("Items");
                    DataLinkOperations.SetBinding(xDataGridListeSimple, ItemsControl.ItemsSourceProperty, binder);
                }
                xDataGridListeStock.ItemsSource = null;
            }
            else
                if (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.PopupFluxMouvtStockExport)
                {
                    if (xDataGridListeStock.ItemsSource == null)
                    {
                        DataLink binder = new DataLink("Items");
                        DataLinkOperations.SetBinding(xDataGridListeStock, ItemsControl.ItemsSourceProperty, binder);
                    }
                    xDataGridListeSimple.ItemsSource = null;
                }

            AppliqueTriSurColonne(dernierTri);
        }

        /// <summary>
        /// Matches the sort's property name, ignoring case, against the simple grid's Code and
        /// LibCourt SortMemberPath. It clears the other column's arrow on both grids and sets the
        /// direction on the matching column of the active grid. Example: ("libcourt", Descending)
        /// in Simple mode clears both Code arrows and sets xColonneLibCourt to Descending.
        /// </summary>
        void AppliqueTriSurColonne(SortDescription tri)
        {
            if (!string.IsNullOrEmpty(tri.PropertyName))
            {
                if (string.Equals(tri.PropertyName, xColonneCodeSimple.SortMemberPath, StringComparison.OrdinalIgnoreCase))
                {
                    xColonneLibCourt.SortDirection = null;
                    xColonneLibCourtStock.SortDirection = null;
                    if (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple)
                    {
                        xColonneCodeSimple.SortDirection = tri.Direction;
                    }
                    else
                    {
                        xColonneCodeStock.SortDirection = tri.Direction;
                    }
                }
                if (string.Equals(tri.PropertyName, xColonneLibCourt.SortMemberPath, StringComparison.OrdinalIgnoreCase))
                {
                    xColonneCodeSimple.SortDirection = null;
                    xColonneCodeStock.SortDirection = null;
                    if (this.Module.ModeAffichage == ProduitListeModeAffichageEnum.Simple)
                    {
                        xColonneLibCourt.SortDirection = tri.Direction;
                    }
                    else
                    {
                        xColonneLibCourtStock.SortDirection = tri.Direction;
                    }
                }
                // Reached for any non-empty property name, even one that matches neither column.
                // Items is then left sorted on that single description only.
                this.Module.Items.SortDescriptions.Clear();
                this.Module.Items.SortDescriptions.Add(tri);
            }
        }

        #endregion // Synchro tri / langage commun

        #region Gestion des clics clavier
            //Positionnement de la liste à double clique
        void _xDataGridListeSimple_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xDataGridListeSimple, this);
        }

        void _xDataGridListeStock_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xDataGridListeStock, this);
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so these keys are seen before the grids handle them. Enter goes
        /// to the stock grid when it is visible and to the simple grid otherwise.
        /// </summary>
        void UIFormControlBase_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (xDataGridListeStock.IsVisible)
                {
                    GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xDataGridListeStock, this);
                }
                else
                {
                    GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xDataGridListeSimple, this);
                }
            }

            if (e.Key == Key.Escape)
            {
                // Escape runs the Cancel command on this control and is marked handled, so no
                // other handler acts on it.
                UICommands.Cancel.Execute(null, this);
                e.Handled = true;
            }
        }
        #endregion

        #region Champs membres

        RoutedEventHandler _loadedEventHandler;
        /// <summary>
        /// True from construction until the end of the first Loaded handler.
        /// </summary>
        bool _enChargementVisuel;
        /// <summary>
        /// True only while one Sorted handler is copying sort directions to the other grid.
        /// </summary>
        bool _enSynchroTri;

        /// <summary>
        /// Null until the first Loaded. The tab handler uses it to tell whether setup has finished.
        /// </summary>
        QueryControl _searchControl;
        SearchPlugin _searchPlugin;
        List<IQueryPlugin> _plugins;
        /// <summary>
        /// The mode the search was last attached for, used by the tab handler to detect a real mode
        /// change.
        /// </summary>
        ProduitListeModeAffichageEnum _dernierModeAffichage;

        #endregion // Champs membres
    }
}
