/*
 * Hosts the supplier lookup list and mirrors the customer lookup wiring. Each Loaded event creates
 * a starts-with, auto-completing filter plugin over Code (default) and Nom, resolved against the
 * FournisseurListeLookupModule taken from DataContext. A QueryControl carrying that plugin is
 * attached to the supplier grid and becomes the lookup's search part, and focus moves to it once
 * loading settles. Unloaded clears the resolver, grid link and plugins. OnClose resets module
 * filters, while grid double-click, Enter and Escape select the current row or cancel.
 */
namespace Lanlavik.GC.GestionCom.Tiers.Lookup {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Input;
  using Lanlavik.GC.GestionCom.UIEntities;
  using Lanlavik.Windows.Controls;
  using Lanlavik.Windows.Controls.Internal;
  using Lanlavik.Windows.Input;
  using System.Windows.Input;
  using Lanlavik.Windows.Editing;
  using Lanlavik.Windows.Input.Internal;
  using Lanlavik.GC.Common;
  using Lanlavik.Windows.Lookups.Internal;
  using Microsoft.Windows.Controls;
  using Action = System.Action;

  /// <summary>
  /// Interaction logic for FournisseurListeLookupControl.xaml
  /// </summary>
  public partial class FournisseurListeLookupControl : UIFormLookupContainerBase {
    #region Private members

    QueryControl _filterControl;

    FilterPlugin _filterPlugin;
    List<IQueryPlugin> _plugins;

    #endregion Private members

    public FournisseurListeLookupControl() {
      this.InitializeComponent();

      this.Loaded += new RoutedEventHandler(FournisseurListeLookupControl_Loaded);
      this.Unloaded += new RoutedEventHandler(FournisseurListeLookupControl_Unloaded);
    }

    /// <summary>
    /// Returns null for any other DataContext type; OnClose checks for that, but the load handler
    /// assumes a module is present.
    /// </summary>
    public FournisseurListeLookupModule LookupModule {
      get {
        return this.DataContext as FournisseurListeLookupModule;
      }
    }

    void FournisseurListeLookupControl_Loaded(object sender, RoutedEventArgs e) {
      // Rebuilt on every load because unloading detached all plugins from the previous query
      // control.
      _plugins = new List<IQueryPlugin>();

      _filterPlugin = new FilterPlugin();
      _filterPlugin.AutoCompletion = true;
      _filterPlugin.DefaultOperator = Lanlavik.Data.Expressions.OperatorType.StartWith;
      _filterPlugin.Resolver = this.LookupModule;
      _filterPlugin.Orientation = Lanlavik.Data.Query.SearchOrientation.MaskAndGrid;

      // DEFINITION DES COLONNES
      QueryColumnDescription col0 = new QueryColumnDescription();
      // Only Code is the default search column, and neither column can be chosen by the user.
      col0.IsDefault = true;
      col0.CanUserChoose = false;
      col0.Path = "Code";
      col0.Label = "Code";

      QueryColumnDescription col1 = new QueryColumnDescription();
      col1.IsDefault = false;
      col1.CanUserChoose = false;
      col1.Path = "Nom";
      col1.Label = "Nom";

      _filterPlugin.ColumnDescriptions.Add(col0);
      _filterPlugin.ColumnDescriptions.Add(col1);

      _plugins.Add(_filterPlugin);
      _filterControl = new QueryControl();
      _filterControl.AttachPlugins(_plugins);
      _filterControl.AttachedDataGrid = this.xListeFournisseur.xExtendedDataGrid;

      // Placed after plugin attachment and grid binding so the lookup receives a ready search
      // part.
      this.x_mibeVioFormLookupControl_1.SearchPart = _filterControl;

      // Focus sur le control de filtre à l'affichage #54432 
      this.Dispatcher.BeginInvoke(
                    new Action(() => {
                      this.x_mibeVioFormLookupControl_1.SearchPart.Focus();
                    }),
                    System.Windows.Threading.DispatcherPriority.Loaded);
      LookupModule.FiltreVisuelManager.ForcerFormatStateModeSystematic();
    }

    void FournisseurListeLookupControl_Unloaded(object sender, RoutedEventArgs e) {
      // Dropping the resolver and grid links lets the plugin and query control stop referring to
      // the module and grid after unload; the fields must have been set by a prior load.
      _filterPlugin.Resolver = null;
      _filterControl.AttachedDataGrid = null;
      _filterControl.DetachAllPlugins();
    }

    protected override ResizeMode ResizeMode {
      get {
        return ResizeMode.CanResizeWithGrip;
      }
    }

    protected override void OnClose() {
      if (LookupModule != null) {
        // Copies the entity's show-non-visible setting back into the incremental filter flag, then
        // clears filters, all before the base close logic runs.
        LookupModule.AfficherNonVisiblePourFiltreIncremetal = LookupModule.Params.Entity.AfficherNonVisibles;
        LookupModule.ClearFilters();
      }

      base.OnClose();
    }

    #region Solution aux problemes de gestion de focus cf #55227
    private void XListeFournisseur_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
      Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xListeFournisseur.xExtendedDataGrid, this);
    }

    private void XListeFournisseur_PreviewKeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.Return) {
        // Enter handling, including whether the key is consumed, is left to the shared grid
        // helper.
        Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xListeFournisseur.xExtendedDataGrid, this);
      }
      else if (e.Key == Key.Escape) {
        // Escape runs the Cancel command targeted at this control and sets Handled so the key
        // stops here.
        UICommands.Cancel.Execute(null, this);
        e.Handled = true;
      }
    }    
    #endregion
  }
}
