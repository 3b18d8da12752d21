/*
 * Hosts the communication campaign list window. The constructor builds the view, creates a
 * SaisieListeCampagneCommunicationModule held as InternalModule, and hands the window to it as its
 * IListeCampagneCommunication. PrepareParamChanged passes a TypeTiersEnum parameter to
 * Module.Initialiser. ParamChanged shows a warning whenever the module has set
 * AfficherMessageSup200Campagnes, then clears that flag. The remaining members export, copy and
 * print the xGridCampagne grid.
 */
using System;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIService;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data.Internal;

using Lanlavik.GC.GestionCom.UI.Properties;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieListeCampagneCommunicationForm : UIFormGC , IListeCampagneCommunication  
    {
        private void InitializeModule()
        {
            Module = new SaisieListeCampagneCommunicationModule();
        }
        /// <summary>
        /// Obtient le module logique associé à l'objet.
        /// </summary>
        public SaisieListeCampagneCommunicationModule Module
        {
            // Cast of the base-class slot; throws InvalidCastException if InternalModule holds a
            // module of another type.
            get { return (SaisieListeCampagneCommunicationModule) InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieListeCampagneCommunicationForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, and must come before the next line, which
            // dereferences Module.
            InitializeModule();
            this.Module.ListeCampagneCommunication = this;
            PrepareParamChanged += SaisieListeCampagneCommunicationForm_PrepareParamChanged;
            ParamChanged += SaisieListeCampagneCommunicationForm_ParamChanged;
        }

        void SaisieListeCampagneCommunicationForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (Module.AfficherMessageSup200Campagnes)
            {
                Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.SelectionTropImportante"), MessageBoxButton.OK); 
                // Clearing the flag makes the message appear once for each time the module raises
                // it.
                Module.AfficherMessageSup200Campagnes = false;
            }
        }


        void SaisieListeCampagneCommunicationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a TypeTiersEnum parameter triggers initialisation; a null or other parameter is
            // ignored.
            if (e.Param != null && e.Param is TypeTiersEnum)
            {
                Module.Initialiser((TypeTiersEnum) e.Param);
            }
        }

        public void FermerFenetre()
        {
           Close();
        }

        #region Méthodes liées aux boutons d'impression, d'export, de copier-coller

        /// <summary>
        /// Indique si l'exportation est possible.(Via Excel)
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            // Enabled according to OfficeHelper, given the grid and its current ItemsSource.
            get { return OfficeHelper.PasteInExcelCanExecute(this, xGridCampagne, xGridCampagne.ItemsSource); }
        }

        /// <summary>
        /// Exporter la grille dans MS-Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, xGridCampagne, xGridCampagne.ItemsSource);
        }

        /// <summary>
        /// Copier le contenu de la grille dans le presse-papiers
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            ClipboardCopyHelper.CopyAll(xGridCampagne);
        }

        /// <summary>
        /// Imprimer le contenu de la grille
        /// </summary>
        public void ImprimerGrille()
        {
            // Template columns with no ClipboardContentBinding are hidden for the printout and set
            // back to Visible after PrintGrid.
            using (ImpressionExtendedDataGrid impressionGrid = new ImpressionExtendedDataGrid())
            {
                foreach (DataGridColumn col in xGridCampagne.Columns)
                {
                    // The "is" test guarantees the "as" cast is never null here.
                    if (col is ExtendedDataGridTemplateColumn && (col as ExtendedDataGridTemplateColumn).ClipboardContentBinding == null)
                    {
                        col.Visibility = Visibility.Hidden;
                    }
                }
                impressionGrid.PrintGrid(xGridCampagne, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.ListeCampagne"));
                foreach (DataGridColumn col in xGridCampagne.Columns)
                {
                    if (col is ExtendedDataGridTemplateColumn && (col as ExtendedDataGridTemplateColumn).ClipboardContentBinding == null)
                    {
                        col.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        #endregion
    }
}
