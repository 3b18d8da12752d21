/*
 * Lets the user pick a representative from a grid, either by double-click or by pressing Enter.
 * Both paths hand the grid and this control to GCDataGridHelper, which selects the current row.
 * Escape runs the cancel command instead. On load, a search box is wired to the grid, filtering on
 * code and usage name. The items are then sorted by code, which relies on DataContext already
 * being a RepresentantLookupModule.
 */
using System;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Reporting.Query;
using Lanlavik.GC.Common;
using Lanlavik.Data.Query;
using Lanlavik.Data.Expressions;
using System.Windows.Input;
using Lanlavik.Data;
using System.Windows.Threading;
using System.ComponentModel;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public partial class RepresentantLookupControl : UIFormLookupContainerBase
    {
        

        public RepresentantLookupControl()
        {
            this.InitializeComponent();
        }

        #region Fonctions
        private void XGrille_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xGrilleRepresentants, this);
        }
        #endregion

        private void UIFormControlBase_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                //On sélectionne la ligne courante en lui donnant le focus.
                GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xGrilleRepresentants, this);
            }
            else if (e.Key == Key.Escape)
            {
                // This control is passed as the command target, so cancel is handled within this
                // lookup's own element tree.
                UICommands.Cancel.Execute(null, this);
                // Marking the key as handled stops Escape from being processed any further once
                // the lookup has cancelled.
                e.Handled = true;
            }
        }

        private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Contains with auto-completion filters the rows as the user types, matching the text
            // anywhere in the searched field.
            SearchPlugin lSearch = new SearchPlugin() { DefaultOperator = QueryOperators.Contains, AutoCompletion = true, Orientation = SearchOrientation.Left };
            lSearch.ColumnDescriptions.Add(new QueryColumnDescription() { Path = "Code", Index = 0, IsDefault = true, CanUserChoose = true });
            lSearch.ColumnDescriptions.Add(new QueryColumnDescription() { Path = "PersonnePhysique.Description.NomUsage", Index = 2, IsDefault = true, CanUserChoose = true });
            this.xSearchContol.AttachedDataGrid = this.xGrilleRepresentants;

            this.xSearchContol.AttachPlugin(lSearch);
            // Focus is queued at Loaded priority so it is applied after the current layout and
            // loading work, rather than inside this handler.
            Dispatcher.BeginInvoke(
                new System.Action((() => { this.xSearchContol.Focus(); })),
                DispatcherPriority.Loaded);

            (this.DataContext as RepresentantLookupModule).Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }
    }
}
