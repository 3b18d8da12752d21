/*
 * Hosts the customer lookup list. On each load it builds one filter plugin that searches by Code
 * (the default column) and Nom with starts-with auto-completion, resolved against the module in
 * DataContext. It wraps that plugin in a QueryControl bound to the list's data grid and installs
 * it as the lookup's search part. Unload undoes that wiring, so every load and unload pair
 * rebuilds and tears it down. Closing resets the module's filters, and double-click, Enter and
 * Escape on the list are turned into selection or cancel.
 */
namespace Lanlavik.GC.GestionCom.Tiers.Lookup {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Input;
  using System.Windows.Input;
  using Lanlavik.GC.GestionCom.UIEntities;
  using Lanlavik.Windows.Controls;
  using Lanlavik.Windows.Controls.Internal;
  using Lanlavik.Windows.Editing;
  using Lanlavik.Windows.Input;
  using Lanlavik.Windows.Input.Internal;
  using Lanlavik.Windows.Internal;
  using Lanlavik.GC.Common;
  using Lanlavik.Windows.Lookups.Internal;
  using Microsoft.Windows.Controls;
  using Action = System.Action;

  /// <summary>
  /// Interaction logic for ClientListeLookupControl.xaml
  /// </summary>
  public partial class ClientListeLookupControl : UIFormLookupContainerBase {
    #region Private members

    QueryControl _filterControl;

    FilterPlugin _filterPlugin;
    List<IQueryPlugin> _plugins;

    #endregion Private members

    public ClientListeLookupControl() {
      this.InitializeComponent();

      this.Loaded += new RoutedEventHandler(ClientListeLookupControl_Loaded);
      this.Unloaded += new RoutedEventHandler(ClientListeLookupControl_Unloaded);
    }

    /// <summary>
    /// Yields null when DataContext is not a ClientListeLookupModule; the load handler dereferences
    /// it unchecked, so DataContext must already be set by then.
    /// </summary>
    public ClientListeLookupModule LookupModule {
      get {
        return this.DataContext as ClientListeLookupModule;
      }
    }

    void ClientListeLookupControl_Loaded(object sender, RoutedEventArgs e) {
      // A fresh plugin list is built per load, since the unload handler detaches every plugin from
      // the old query control.
      _plugins = new List<IQueryPlugin>();

      _filterPlugin = new FilterPlugin();
      _filterPlugin.AutoCompletion = true;
      _filterPlugin.DefaultOperator = Lanlavik.Data.Expressions.OperatorType.StartWith;
      _filterPlugin.Resolver = this.LookupModule;
      _filterPlugin.Orientation = Lanlavik.Data.Query.SearchOrientation.MaskAndGrid;

      // DEFINITION DES COLONNES
      QueryColumnDescription col0 = new QueryColumnDescription();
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
      _filterControl.AttachedDataGrid = this.xListeClient.xExtendedDataGrid;

      // Must follow the plugin and grid setup so the search part installed is fully configured.
      this.x_mibeVioFormLookupControl_1.SearchPart = _filterControl;

      // Focus sur le control de filtre à l'affichage #54432 
      this.Dispatcher.BeginInvoke(
                    new Action(() => {
                      this.x_mibeVioFormLookupControl_1.SearchPart.Focus();
                    }),
                    System.Windows.Threading.DispatcherPriority.Loaded);
      LookupModule.FiltreVisuelManager.ForcerFormatStateModeSystematic();
    }

    /// <summary>
    /// Relies on the load handler having run first, as it dereferences the fields that handler
    /// creates.
    /// </summary>
    void ClientListeLookupControl_Unloaded(object sender, RoutedEventArgs e) {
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
        // Restores the incremental-filter visibility flag from the entity parameters before
        // filters are cleared, so the next opening starts from that setting.
        LookupModule.AfficherNonVisiblePourFiltreIncremetal = LookupModule.Params.Entity.AfficherNonVisibles;
        LookupModule.ClearFilters();
      }

      base.OnClose();
    }

    #region Solution aux problemes de gestion de focus cf #55227
    private void XListeClient_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
      Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xListeClient.xExtendedDataGrid, this);
    }

    private void XListeClient_PreviewKeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.Return) {
        // The helper receives the event args and the grid, so whether Enter is consumed is decided
        // there.
        Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xListeClient.xExtendedDataGrid, this);
      }
      else if (e.Key == Key.Escape) {
        // Escape cancels the lookup with this control as command target and is marked handled so
        // the grid does not also process it.
        UICommands.Cancel.Execute(null, this);
        e.Handled = true;
      }
    }
    #endregion
  }
}
