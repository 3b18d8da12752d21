/*
 * Provides a lookup form that lets the user search a grid and pick a row from it. When the form
 * loads, it wires a search box to the grid, using starts-with matching with auto-completion over
 * the Code and usage-name columns. It then moves focus to the search box and sorts the items by
 * Code. Double-click and Enter hand row selection to the shared grid helper, and Escape cancels
 * the search.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Microsoft.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public partial class CollaborateurGCLookupControl : UIFormLookupContainerBase
    {
        /// <summary>
        /// Returns null if the DataContext is anything else; Loaded and Sorted use it unchecked.
        /// </summary>
        public CollaborateurGCLookupModule LookupModule
        {
            get { return DataContext as CollaborateurGCLookupModule; }
        }

        public CollaborateurGCLookupControl()
        {
            InitializeComponent();
        }

        private void XGrille_MouseDoubleClick(
            object sender,
            System.Windows.Input.MouseButtonEventArgs e)
        {
             GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(
                 e, xGrilleTiers, this);
        }

        private void UIFormControlBase_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return and Escape are acted on; other keys pass through unhandled.
            if (e.Key == Key.Return)
            {
                GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(
                    e, xGrilleTiers, this);
            }
            else if (e.Key == Key.Escape)
            {
                // annule la recherche 
                UICommands.Cancel.Execute(null, this);
                // Stops Escape from routing further once the search is cancelled.
                e.Handled = true;
            }
        }

        private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            SearchPlugin sp = new SearchPlugin
            {
                DefaultOperator = Lanlavik.Data.Expressions.OperatorType.StartsWith,
                AutoCompletion = true,
                Orientation = Lanlavik.Data.Query.SearchOrientation.Vertical
            };
            // These two descriptions are the only search columns registered here.
            QueryColumnDescription codeDescription = new QueryColumnDescription
            {
                Path = "Code",
                Index = 0,
                IsDefault = true,
                CanUserChoose = true
            };
            QueryColumnDescription nomDescription = new QueryColumnDescription
            {
                Path = "PersonnePhysique.Description.NomUsage",
                Index = 2,
                IsDefault = true,
                CanUserChoose = true
            };
            sp.ColumnDescriptions.Add(codeDescription);
            sp.ColumnDescriptions.Add(nomDescription);

            xSearchContol.AttachedDataGrid = xGrilleTiers;
            xSearchContol.AttachPlugin(sp);

            // Focus is queued at Loaded priority, so it runs after this handler returns.
            Dispatcher.BeginInvoke(new System.Action(() => xSearchContol.Focus()), System.Windows.Threading.DispatcherPriority.Loaded);

            // Sorting by Code ascending matches Code being the first search column.
            this.LookupModule.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        private void XGrilleTiers_Sorted(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            // After a user sort, the current item resets to the new top row.
            LookupModule.Items.MoveCurrentToFirst();
        }

     }
}
