/*
 * Backs a WPF form for a connector's synchronisation history, with reception, send and error tabs
 * that each hold a grid. The constructor creates the module, and the form hands itself to the
 * module once it is loaded. When a parameter is prepared, the form passes it on to the module.
 * Printing, clipboard copy and Excel export each ask the module which tab is selected and act on
 * that tab's grid.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using TW = Telerik.Windows.Controls;
using Label = System.Windows.Controls.Label;
using ListBox = System.Windows.Controls.ListBox;
using UserControl = System.Windows.Controls.UserControl;
using ComboBox = System.Windows.Controls.ComboBox;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieHistoriqueSynchroConnecteurForm : UIFormGC, IHistoriqueSynchroConnecteur
    {
        /// <summary>
        /// Casts InternalModule on every access, so it is only usable after InitializeModule has
        /// run; an InternalModule of another type makes the cast throw.
        /// </summary>
        public SaisieHistoriqueSynchroConnecteurModule Module
        {
            get
            {
                return (SaisieHistoriqueSynchroConnecteurModule)InternalModule;
            }
        }

        #region Initialize

        private void InitializeModule()
        {
            // The module comes from the factory rather than a constructor call, and it must exist
            // before any handler below reads Module.
            InternalModule = UIModuleFactory.CreateModule<SaisieHistoriqueSynchroConnecteurModule>();
        }

        #endregion Initialize

        #region Constructeurs

        public SaisieHistoriqueSynchroConnecteurForm()
        {
            // InitializeComponent runs first so the named tab controls and their grids exist
            // before anything can reach them.
            InitializeComponent();

            //Initialisation du module
            InitializeModule();

            //Ajout du gestionnaire d'évènement
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieHistoriqueSynchroConnecteurForm_PrepareParamChanged);

            // The form is registered on the module only in Loaded, so the module can only call
            // back into the form's print, copy and export methods once the form has loaded.
            Loaded += new RoutedEventHandler(SaisieHistoriqueSynchroConnecteurForm_Loaded);
        }

        #endregion Constructeurs

        #region Gestionnaires d'évènements

        private void SaisieHistoriqueSynchroConnecteurForm_Loaded(object sender, RoutedEventArgs e)
        {
            Module.IHistoriqueSynchroConnecteur = this;
        }

        //Initialisation du paramètre
        private void SaisieHistoriqueSynchroConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The type test already rules out null, so a null parameter or one of any other type
            // is ignored and the module is not initialised.
            if (e.Param != null && e.Param is InfoFenetreHistoriqueSynchroConnecteur)
            {
                InfoFenetreHistoriqueSynchroConnecteur infoTraitement = e.Param as InfoFenetreHistoriqueSynchroConnecteur;
                Module.InitialiserHistoriqueSynchroConnecteur(infoTraitement);
            }
        }

        #endregion Gestionnaires d'évènements

        #region Méthodes de l'interface IHistoriqueSynchroConnecteur

        public void ImprimerGrilleListeRelation()
        {
            // One print helper serves every selected tab and is disposed once all of them are
            // printed.
            using (ImpressionExtendedDataGrid impressionGrid = new ImpressionExtendedDataGrid())
            {
                // The tab flags are tested one by one rather than with else-if, so if more than
                // one were true, each matching grid would be printed in turn.
                if (Module.OngletReceptionSelectionne)
                {
                    impressionGrid.PrintGrid(xOngletReceptionControl.x_ExtendedDataGrid_Reception, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.ListeHistoReception"), true, false);
                }

                if (Module.OngletEnvoiSelectionne)
                {
                    // Template columns are hidden for the send grid's printout and set back to
                    // Visible afterwards, whatever their visibility was before; the reception grid
                    // prints with all of its columns.
                    foreach (var dgColumn in this.xOngletEnvoiControl.x_ExtendedDataGrid_Envoi.Columns)
                        if (dgColumn is Lanlavik.Windows.Controls.ExtendedDataGridTemplateColumn)
                            dgColumn.Visibility = Visibility.Hidden;

                    impressionGrid.PrintGrid(xOngletEnvoiControl.x_ExtendedDataGrid_Envoi, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.ListeHistoEnvoi"), true, false);

                    foreach (var dgColumn in this.xOngletEnvoiControl.x_ExtendedDataGrid_Envoi.Columns)
                        if (dgColumn is Lanlavik.Windows.Controls.ExtendedDataGridTemplateColumn)
                            dgColumn.Visibility = Visibility.Visible;
                }

                if (Module.OngletErreurSelectionne)
                {
                    // The error grid gets the same hide, print and restore sequence as the send
                    // grid.
                    foreach (var dgColumn in this.xOngletErreurControl.x_ExtendedDataGrid_Erreur.Columns)
                        if (dgColumn is Lanlavik.Windows.Controls.ExtendedDataGridTemplateColumn)
                            dgColumn.Visibility = Visibility.Hidden;

                    impressionGrid.PrintGrid(xOngletErreurControl.x_ExtendedDataGrid_Erreur, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.ListeHistoErreurs"), true, false);

                    foreach (var dgColumn in this.xOngletErreurControl.x_ExtendedDataGrid_Erreur.Columns)
                        if (dgColumn is Lanlavik.Windows.Controls.ExtendedDataGridTemplateColumn)
                            dgColumn.Visibility = Visibility.Visible;
                }
            }
        }

        public void CopierSelectionGrilleListeRelationDansPressePapiers()
        {
            // Copies the whole grid of each selected tab, with the flags tested independently as
            // in printing.
            if (Module.OngletReceptionSelectionne)
            {
                ClipboardCopyHelper.CopyAll(xOngletReceptionControl.x_ExtendedDataGrid_Reception);
            }
            if (Module.OngletEnvoiSelectionne)
            {
                ClipboardCopyHelper.CopyAll(xOngletEnvoiControl.x_ExtendedDataGrid_Envoi);
            }
            if (Module.OngletErreurSelectionne)
            {
                ClipboardCopyHelper.CopyAll(xOngletErreurControl.x_ExtendedDataGrid_Erreur);
            }
        }

        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // Starts at false, so with no tab selected the export is reported as unavailable.
                bool exporterContenuGrilleDansExcelCanExecute = false;

                if (Module.OngletReceptionSelectionne)
                {
                    // Each matching branch overwrites the result, so the last true flag wins: if
                    // the reception and error flags were both true, the error grid's answer would
                    // be returned.
                    exporterContenuGrilleDansExcelCanExecute = OfficeHelper.PasteInExcelCanExecute(this, xOngletReceptionControl.x_ExtendedDataGrid_Reception, xOngletReceptionControl.x_ExtendedDataGrid_Reception.ItemsSource);
                }
                if (Module.OngletEnvoiSelectionne)
                {
                    exporterContenuGrilleDansExcelCanExecute = OfficeHelper.PasteInExcelCanExecute(this, xOngletEnvoiControl.x_ExtendedDataGrid_Envoi, xOngletEnvoiControl.x_ExtendedDataGrid_Envoi.ItemsSource);
                }
                if (Module.OngletErreurSelectionne)
                {
                    exporterContenuGrilleDansExcelCanExecute = OfficeHelper.PasteInExcelCanExecute(this, xOngletErreurControl.x_ExtendedDataGrid_Erreur, xOngletErreurControl.x_ExtendedDataGrid_Erreur.ItemsSource);
                }
                return exporterContenuGrilleDansExcelCanExecute;
            }
        }

        public void ExporterContenuGrilleListeRelationDansExcel()
        {
            // Export uses the same tab checks as ExporterContenuGrilleDansExcelCanExecute and
            // passes each grid together with its own ItemsSource.
            if (Module.OngletReceptionSelectionne)
            {
                OfficeHelper.PasteInExcelExecute(this, xOngletReceptionControl.x_ExtendedDataGrid_Reception, xOngletReceptionControl.x_ExtendedDataGrid_Reception.ItemsSource);
            }
            if (Module.OngletEnvoiSelectionne)
            {
                OfficeHelper.PasteInExcelExecute(this, xOngletEnvoiControl.x_ExtendedDataGrid_Envoi, xOngletEnvoiControl.x_ExtendedDataGrid_Envoi.ItemsSource);
            }
            if (Module.OngletErreurSelectionne)
            {
                OfficeHelper.PasteInExcelExecute(this, xOngletErreurControl.x_ExtendedDataGrid_Erreur, xOngletErreurControl.x_ExtendedDataGrid_Erreur.ItemsSource);
            }
        }

        #endregion Méthodes de l'interface IHistoriqueSynchroConnecteur
    }
}
