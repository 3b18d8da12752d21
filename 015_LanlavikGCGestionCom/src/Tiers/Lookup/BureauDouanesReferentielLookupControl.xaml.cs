using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Interaction logic for <see cref="BureauDouanesReferentielLookupControl"/>
    /// </summary>
    public partial class BureauDouanesReferentielLookupControl
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BureauDouanesReferentielLookupControl"/> class.
        /// </summary>
        public BureauDouanesReferentielLookupControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Récupère le module du composant
        /// </summary>
        public BureauDouanesReferentielLookupModule LookupModule
        {
            // Null whenever the DataContext is any other type, which callers below must allow for.
            get { return this.DataContext as BureauDouanesReferentielLookupModule; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Répond à l'événement DoubleClick du composant DataGrid
        /// </summary>
        /// <param name="sender">Source d'évèment</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void XGrille_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, xGrilleBureauDouanesReferentiels, this);
        }

        /// <summary>
        /// Lors de l’appui d’une touche : Si la touche est « Entrée » alors on sélectionne la ligne et passe
        /// cette information au module. Si la touche est « Echap », on ferme sans sélectionner.
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'événement </param>
        /// <param name="e">Arguments de l'événement associé</param>
        private void UIFormControlBase_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter is passed to the shared helper with the event args so it decides on
                // selection and handling; this handler does not set Handled itself.
                Lanlavik.GC.Common.GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, xGrilleBureauDouanesReferentiels, this);
            }
            else if (e.Key == Key.Escape)
            {
                UICommands.Cancel.Execute(null, this);
                // Marking the key handled stops Escape from reaching the grid or other handlers
                // after the lookup has been cancelled.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A l'ouverture du lookup :
        /// <list type="number">
        /// <item>
        /// <description>
        /// crée le plugin de recherche (<see cref="SearchPlugin"/>)
        ///</description>
        /// </item>
        /// <item>
        /// <description>
        /// Définit les colonnes de recherche : numéro et nom du bureau de douane.
        ///</description>
        /// </item>
        /// <item>
        /// <description>
        /// Donne le focus au contrôle de recherche
        ///</description>
        /// </item>
        /// <item>
        /// <description>
        /// Trie les éléments par numéro de bureau de douane
        ///</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="sender">Source d'évèment</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
           
            SearchPlugin searchPlugin = new SearchPlugin();
            // Contains lets a partial office number or a fragment of a name match, rather than
            // requiring the start of the value.
            searchPlugin.DefaultOperator = Lanlavik.Data.Expressions.OperatorType.Contains;
            searchPlugin.AutoCompletion = false;
            searchPlugin.Orientation = Lanlavik.Data.Query.SearchOrientation.Vertical;

            QueryColumnDescription columnNr = new QueryColumnDescription();
            columnNr.Path = "NrBureauDouane";
            columnNr.Index = 0;
            // Both columns are default and fixed, so one search term is applied to number and name
            // alike and the user cannot narrow it to one column.
            columnNr.IsDefault = true;
            columnNr.CanUserChoose = false;

            QueryColumnDescription columnNom = new QueryColumnDescription();
            columnNom.Path = "Nom";
            columnNom.Index = 1;
            columnNom.IsDefault = true;
            columnNom.CanUserChoose = false;

            searchPlugin.ColumnDescriptions.Add(columnNr);
            searchPlugin.ColumnDescriptions.Add(columnNom);

            // The grid must be attached before the plugin so the plugin can work against that
            // grid's rows.
            xSearchContol.AttachedDataGrid = xGrilleBureauDouanesReferentiels;
            xSearchContol.AttachPlugin(searchPlugin);


            // Focus is queued at Loaded priority so it runs after the lookup's own layout and
            // focus handling; a direct Focus() call here could be overridden before the user sees
            // the search box.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new System.Action(() => xSearchContol.Focus()));

            if (LookupModule != null)
            {
                // Each Loaded event adds another identical sort description, so reloading the
                // control stacks duplicates; the sort is skipped entirely when the DataContext is
                // not a BureauDouanesReferentielLookupModule.
                LookupModule.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("NrBureauDouane", System.ComponentModel.ListSortDirection.Ascending));
            }
        }

        #endregion
    }
}
