/*
 * Code-behind for a WPF control that shows relations in the xListeRelation grid and works with the
 * SaisieTableauBordPlanningModule found in its DataContext. Once loaded, it hands itself to the
 * module through ITableauBordPlanning. Double-clicking a row asks the module to modify the current
 * relation. Moving columns or closing the grid settings marks the visual filter as edited.
 * Printing, clipboard copy and Excel export all act on that one grid.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Logique d'interaction pour ListeTableauBordPlanningControl.xaml
    /// </summary>
    public partial class ListeTableauBordPlanningControl : UIControl, ITableauBordPlanning
    {

        public ListeTableauBordPlanningControl()
        {
            // The module is read from DataContext when Loaded fires, not in the constructor, so
            // registration with the module happens in that handler.
            this.Loaded += new RoutedEventHandler(this.ListeTableauBordPlanningControl_Loaded);
            InitializeComponent();

            //Gestion du filtre visuel
            xListeRelation.SettingsFormClosed += new EventHandler<SettingsFormClosedEventArgs>(XListeRelation_SettingsFormClosed);
            xListeRelation.ColumnReordered += new EventHandler<DataGridColumnEventArgs>(XListeRelation_ColumnReordered);

            xListeRelation.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(XListeRelation_MouseDoubleClick);
        }




        /// <summary>
        /// Module du SaisieTableauBordPlanningForm
        /// </summary>
        public SaisieTableauBordPlanningModule Module
        {
            // A direct cast: a DataContext of another type throws InvalidCastException, while a
            // null DataContext gives null, which the event handlers test for.
            get { return (SaisieTableauBordPlanningModule)this.DataContext; }
        }

        private void ListeTableauBordPlanningControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Stores this control in the module as its ITableauBordPlanning, the interface this
            // class implements.
            this.Module.ITableauBordPlanning = this; //Définit l'interface avec le module
        }



        private void XListeRelation_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Nothing happens unless a module, its Items view and a current item all exist, so a
            // double-click with no current relation is ignored.
            if (this.Module != null && this.Module.Items != null && this.Module.Items.CurrentItem != null)
            {
                bool activerLesDonnees = true;
                this.Module.ModifierRelation(activerLesDonnees);
            }
        }

        #region FVM
        private void XListeRelation_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            if (this.Module != null)
            {
                //Le changement de position de colonne nécessite d'enregistrer le filtre personnalisé
                this.Module.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }

        /// <summary>
        /// Closing the settings form marks the filter as edited without reading e, so it is flagged
        /// even if no setting changed.
        /// </summary>
        private void XListeRelation_SettingsFormClosed(object sender, SettingsFormClosedEventArgs e)
        {
            if (this.Module != null)
            {
                //Le changement de position de colonne nécessite d'enregistrer le filtre personnalisé
                this.Module.FiltreVisuelManagerModule.EstEditeFiltre = true;
            }
        }
        #endregion



		/// <summary>
        /// Imprimer la grille de la liste des relations
        /// </summary>
        public void ImprimerGrilleListeRelation()
        {
            // The using block disposes the printing helper as soon as PrintGrid returns.
            using (ImpressionExtendedDataGrid impression = new ImpressionExtendedDataGrid())
            {
                // The print title comes from the application string resources. The two trailing
                // flags are passed as true and false.
                impression.PrintGrid(this.xListeRelation, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.ListeRelations"), true, false);
            }
        }


        /// <summary>
        /// Copier la grille dans le presse papiers
        /// </summary>
        public void CopierSelectionGrilleListeRelationDansPressePapiers()
        {
            // Hands the whole grid to ClipboardCopyHelper.CopyAll.
            Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(this.xListeRelation);
        }


        /// <summary>
        /// Pouvoir exporter la grille dans Excel
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // Computed again on each read from the grid's current ItemsSource, so the answer
                // follows whatever data is bound at that moment.
                return OfficeHelper.PasteInExcelCanExecute(this, this.xListeRelation, this.xListeRelation.ItemsSource);
            }
        }

        public void ExporterContenuGrilleListeRelationDansExcel()
        {
            // Passes the same three arguments as the can-execute check above.
            OfficeHelper.PasteInExcelExecute(this, this.xListeRelation, this.xListeRelation.ItemsSource);
        }
    }
}
