/*
 * Sets up a grid of commercial actions with an attached search box and exposes grid operations for
 * the host. When the control loads, the search control is tied to the xActionCommerciale grid,
 * given two criteria on the Libelle path, set to incremental contains-search in a vertical layout,
 * and then focused. The public members export the grid to Excel, copy it to the clipboard and
 * print it. They read the grid directly, so they assume the control has been built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.GRC.UIControls
{
    /// <summary>
    /// Interaction logic for ActionCommercialeSelectionControl.xaml
    /// </summary>
    public partial class ActionCommercialeSelectionControl : UIControl, IComponentConnector
    {
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public ActionCommercialeSelectionControl()
        {
            InitializeComponent();
            // Makes the control itself the default binding source for its XAML, so bindings there
            // resolve against this class's members.
            this.DataContext = this;
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Evénement loading
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void MiseEnPlaceQueryLoaded(object sender, RoutedEventArgs e)
        {
            // Critère : libellé
            QueryColumnDescription lColumnDescription0 = new QueryColumnDescription();
            lColumnDescription0.Path = "Libelle";
            lColumnDescription0.Index = 1;
            lColumnDescription0.IsDefault = true;
            lColumnDescription0.CanUserChoose = false;


            // Critère : libellé
            QueryColumnDescription lColumnDescription1 = new QueryColumnDescription();
            // Both criteria use the same Libelle path and are fixed defaults the user cannot
            // change; they differ only by Index.
            lColumnDescription1.Path = "Libelle";
            lColumnDescription1.Index = 0;
            lColumnDescription1.IsDefault = true;
            lColumnDescription1.CanUserChoose = false;

            xSearchControl.AttachedDataGrid = this.xActionCommerciale;

            // The Index 0 criterion is added before the Index 1 one, so the collection order
            // matches the indexes.
            xSearchControl.ColumnDescriptions.Add(lColumnDescription1);
            xSearchControl.ColumnDescriptions.Add(lColumnDescription0);

            xSearchControl.SearchOperator = SearchOperatorType.Contains;
            xSearchControl.Orientation = Lanlavik.Data.Query.SearchOrientation.Vertical;
            xSearchControl.WithIncrementalSearch = true;

            // Focus is queued on the dispatcher at Loaded priority instead of being set directly,
            // so it runs after this handler and the pending load work have finished.
            this.Dispatcher.BeginInvoke(new Action(() => { xSearchControl.Focus(); }), DispatcherPriority.Loaded);
        }
        #endregion

        #region Méthodes publiques
        /// <summary>
        /// Indique si on peut copier le contenu de la grille dans Excel
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // Availability is judged against the grid's full ItemsSource, whereas the export
                // itself is given SelectedItems.
                return OfficeHelper.PasteInExcelCanExecute(this, xActionCommerciale, xActionCommerciale.ItemsSource);
            }
        }

        /// <summary>
        /// Permet de copier le contenu de la grille dans Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, xActionCommerciale, xActionCommerciale.SelectedItems);
        }

        /// <summary>
        /// Permet de copier la selection de la grille dans le presse papier
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            Windows.Data.ClipboardCopyHelper.CopyAll(xActionCommerciale);
        }

        /// <summary>
        /// Permet d'imprimer la grille
        /// </summary>
        public void ImprimerGrille()
        {
            using (ImpressionExtendedDataGrid lImpressionDataGrid = new ImpressionExtendedDataGrid())
            {
                // The print title is looked up in the application resources by key, and the print
                // helper is disposed as soon as PrintGrid returns.
                lImpressionDataGrid.PrintGrid(xActionCommerciale, ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreImpressionActionCommerciale"), true, false);
            }
        }
        #endregion
    }
}
