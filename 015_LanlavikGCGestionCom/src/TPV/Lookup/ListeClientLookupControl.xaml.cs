/*
 * Code-behind for a client selection lookup. On Loaded it builds a filter plugin with three search
 * columns: a default one taken from the items' sort, then Nom and Prenom. It wraps the plugin in a
 * QueryControl bound to the xDisplay grid and places that control in the lookup's search area. On
 * Unloaded it detaches the resolver, the grid and the plugins. The add-client button opens client
 * entry through the module and confirms the lookup when that returns Ok.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Lanlavik.Data.Query;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Action = System.Action;



namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Contrôle selectionner un client.
    /// </summary>
    public partial class ListeClientLookupControl
    {
        /// <summary>
        /// These three fields are created in the Loaded handler and detached in the Unloaded
        /// handler. They are null before the first load.
        /// </summary>
        private List<Windows.Controls.Internal.IQueryPlugin> _plugins;
        private QueryControl _filterControl;
        private FilterPlugin _filterPlugin;


        /// <summary>
        /// Constructeur.
        /// </summary>
        public ListeClientLookupControl()
        {
            this.InitializeComponent();

            Loaded += ListeClientLookupControl_Loaded;
            Unloaded += ListeClientLookupControl_Unloaded;

            // Focus is set through the dispatcher because _filterControl is still null while the
            // constructor runs. It is only assigned in the Loaded handler.
            this.Dispatcher.BeginInvoke((Action)(() => { UIFocusManager.SetFocus(_filterControl); }), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Liste des client.
        /// </summary>
        public ListeClientLookupModule Module
        {
            // Null whenever DataContext is not a ListeClientLookupModule.
            get { return DataContext as ListeClientLookupModule; }
        }

        /// <summary>
        /// Detachement du filtre lors du déchargement du contrôle.
        /// </summary>
        private void ListeClientLookupControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The null checks let Unloaded run safely even if Loaded never built the filter.
            if (_filterPlugin != null)
            {
                _filterPlugin.Resolver = null;
            }
            if (_filterControl != null)
            {
                _filterControl.AttachedDataGrid = null;
                _filterControl.DetachAllPlugins();
            }
        }

        /// <summary>
        /// Attachement du filtre lors du chargement du contrôle.
        /// </summary>
        private void ListeClientLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each load builds a new plugin list and QueryControl instead of reusing the ones
            // detached by Unloaded.
            _plugins = new List<Windows.Controls.Internal.IQueryPlugin>();
            _filterPlugin = new Windows.Controls.FilterPlugin();
            _filterPlugin.AutoCompletion = true;
            // Contains matching means typing "dup" finds "Dupont".
            _filterPlugin.DefaultOperator = Data.Expressions.OperatorType.Contains;
            // The resolver is the grid's DataContext if it implements IFilterResolver; otherwise
            // it is null.
            _filterPlugin.Resolver = xDisplay.DataContext as IFilterResolver;
            _filterPlugin.Orientation = SearchOrientation.Left;

            var defaultDes = new QueryColumnDescription();
            defaultDes.IsDefault = true;
            defaultDes.CanUserChoose = false;

              // The default column follows the items' first sort description. For example, items
              // sorted by "Ville" make "Ville" the default path and label. With no module, items
              // or sort, it falls back to "Code".
              if (Module != null && Module.Items != null && Module.Items.SortDescriptions != null && Module.Items.SortDescriptions.Count > 0)
                {
                    defaultDes.Path = Module.Items.SortDescriptions[0].PropertyName;
                    defaultDes.Label = Module.Items.SortDescriptions[0].PropertyName;
                }
                else 
                {
                    defaultDes.Path = "Code";
                    defaultDes.Label = "Code";
                }

            //On passe en dur car on ne souhaite pas de colonne "codejuridiquedefaut".
            var clientDes = new QueryColumnDescription();
            // Nom and Prenom are fixed extra columns. They are not the default, and the user
            // cannot choose them.
            clientDes.IsDefault = false;
            clientDes.CanUserChoose = false;
            clientDes.Path = "Nom";
            clientDes.Label = "Nom";

            var prenomDes = new QueryColumnDescription();
            prenomDes.IsDefault = false;
            prenomDes.CanUserChoose = false;
            prenomDes.Path = "Prenom";
            prenomDes.Label = "Prenom";

            // Columns are added in order, with the default column first.
            _filterPlugin.ColumnDescriptions.Add(defaultDes);
            _filterPlugin.ColumnDescriptions.Add(clientDes);
            _filterPlugin.ColumnDescriptions.Add(prenomDes);

            _plugins.Add(_filterPlugin);

            _filterControl = new QueryControl();
            _filterControl.Name = "xQueryClientFilter";
            _filterControl.Uid = "xQueryClientFilter";

            // Plugins are attached before the grid is linked, so the filter is fully set up when
            // it starts working on xDisplay.
            _filterControl.AttachPlugins(_plugins);
            _filterControl.AttachedDataGrid = xDisplay;

            // The control only appears once it is set as the lookup's SearchPart.
            xListeClientTPVLookup.SearchPart = _filterControl;
        }
        

        private void BoutonAjoutClient_Click(object sender, RoutedEventArgs e)
        {
            // The lookup is confirmed with Ok only when client entry returns Ok. Any other result
            // leaves the lookup as it is.
            if (Module.OuvreSaisieClient() == DialogResult.Ok)
            {
                UICommands.Ok.Execute(null, this);
            }
        }
    }
}
