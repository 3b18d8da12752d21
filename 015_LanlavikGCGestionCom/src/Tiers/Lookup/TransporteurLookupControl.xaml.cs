/*
 * Code-behind for a lookup view that lets the user pick a row from the xGrilleTransporteurs grid.
 * Double-click or Enter hands the current row to GCDataGridHelper, and Escape runs the Cancel
 * command. When the view loads, it attaches a search plugin to the grid, focuses the search box
 * and sorts the module's items by Code. The LookupModule property reads the DataContext, so that
 * context must be set before the Loaded event fires.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public partial class TransporteurLookupControl
    {
        public TransporteurLookupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses an "as" cast, so it returns null whenever DataContext is unset or of another type.
        /// </summary>
        public TransporteurLookupModule LookupModule
        {
            get
            {
                return DataContext as TransporteurLookupModule;
            }
        }

        private void XGrille_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            GCDataGridHelper.GererSelectionLigneCouranteParDoubleClic(e, this.xGrilleTransporteurs, this);
        }

        private void UIFormControlBase_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels, so the Enter and Escape keys are caught here before the grid
            // or the search box handles them.
            if (e.Key == Key.Enter)
            {
                GCDataGridHelper.GererSelectionLigneCouranteParToucheEntree(e, this.xGrilleTransporteurs, this);
            }
            else if (e.Key == Key.Escape)
            {
                // Cancel is executed with this control as the target, so the command routes from
                // the lookup itself.
                UICommands.Cancel.Execute(null, this);
                // Marking the event handled stops Escape from reaching the child controls after
                // the lookup has been cancelled.
                e.Handled = true;
            }
        }

        private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            SearchPlugin qp = new SearchPlugin();
            // With Contains, typing "12" matches values such as "A120" as well as "12B".
            qp.DefaultOperator = OperatorType.Contains;
            qp.AutoCompletion = true;
            qp.Orientation = SearchOrientation.Disjuncting;
            QueryColumnDescription qColDescriptionCode = new QueryColumnDescription();
            qColDescriptionCode.Path = "Code";
            qColDescriptionCode.Index = 0;
            qColDescriptionCode.IsDefault = true;
            qColDescriptionCode.CanUserChoose = false;
            QueryColumnDescription qColDescriptionNom = new QueryColumnDescription();
            qColDescriptionNom.Path = "Titre";
            qColDescriptionNom.Index = 1;
            qColDescriptionNom.IsDefault = true;
            qColDescriptionNom.CanUserChoose = true;
            QueryColumnDescription qColDescriptionLibelle = new QueryColumnDescription();
            qColDescriptionLibelle.Path = "Libelle";
            qColDescriptionLibelle.Index = 2;
            qColDescriptionLibelle.IsDefault = true;
            qColDescriptionLibelle.CanUserChoose = true;
            QueryColumnDescription qColDescriptionCodePostal = new QueryColumnDescription();
            qColDescriptionCodePostal.Path = "CodePostal";
            qColDescriptionCodePostal.Index = 3;
            qColDescriptionCodePostal.IsDefault = true;
            qColDescriptionCodePostal.CanUserChoose = true;
            QueryColumnDescription qColDescriptionCommune = new QueryColumnDescription();
            qColDescriptionCommune.Path = "Commune";
            qColDescriptionCommune.Index = 4;
            qColDescriptionCommune.IsDefault = true;
            qColDescriptionCodePostal.CanUserChoose = true;
            // The plugin receives the Code and Libelle descriptions, in that order.
            qp.ColumnDescriptions.Add(qColDescriptionCode);
            qp.ColumnDescriptions.Add(qColDescriptionLibelle);

            // Configuration du module de recherche associé à la lookup
            this.xSearchContol.AttachedDataGrid = this.xGrilleTransporteurs;
            this.xSearchContol.AttachPlugin(qp);

            // The focus call is queued at Loaded priority rather than made directly, so it runs
            // after the current load pass has finished.
            Dispatcher.BeginInvoke(new System.Action(() => this.xSearchContol.Focus()), System.Windows.Threading.DispatcherPriority.Loaded);

            // This needs LookupModule to be non-null, which means DataContext must already be the
            // module when Loaded fires.
            this.LookupModule.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
        }
    }
}
