/*
 * Code-behind for a WPF control that shows a synthesis grid and a chart, and exposes public
 * members that work on the grid: sending its rows to Excel, copying them to the clipboard and
 * printing them. Each member acts directly on xDataGridSynthese and keeps no state of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    using System;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Graphique;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Interaction logic for StatistiquesActionCommercialeOngletSyntheseUIControl.xaml
    /// </summary>
    public partial class StatistiquesActionCommercialeOngletSyntheseUIControl : Lanlavik.Windows.UIControl
    {
        public StatistiquesActionCommercialeOngletSyntheseUIControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Marking the mouse press as handled stops the routed event from bubbling on to parent
        /// elements.
        /// </summary>
        private void XGraphe_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        #region Gestion menus contextuels et raccourcis clavier
        /// <summary>
        /// This check looks at the grid's whole ItemsSource, while the export below passes only the
        /// selected rows.
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                return OfficeHelper.PasteInExcelCanExecute(this, this.xDataGridSynthese, this.xDataGridSynthese.ItemsSource);
            }
        }

        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, this.xDataGridSynthese, this.xDataGridSynthese.SelectedItems);
        }

        public void CopierSelectionGrilleDansPressePapiers()
        {
            ClipboardCopyHelper.CopyAll(this.xDataGridSynthese);
        }

        public void ImprimerGrille()
        {
            // The using block disposes the print helper after printing, even if PrintGrid throws.
            using (Lanlavik.GC.Common.ImpressionExtendedDataGrid impressionExtendedDataGrid = new Lanlavik.GC.Common.ImpressionExtendedDataGrid())
            {
                string titre = ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreImpressionOngletSynthese");

                impressionExtendedDataGrid.PrintGrid(this.xDataGridSynthese, titre, true, false);
            }
        }
        #endregion
    }
}
