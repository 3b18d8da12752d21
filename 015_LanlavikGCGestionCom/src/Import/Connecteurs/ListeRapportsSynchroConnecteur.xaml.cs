/*
 * Screen listing connector synchronisation reports. The constructor creates its module through the
 * factory and registers itself with the module as its IRapportSynchronisation. It also listens for
 * PrepareParamChanged so it can pass a List<RapportSynchroConnecteur> to the module. The remaining
 * members act on the xDataGrid_1 grid: they validate the window through the Ok command, export to
 * Excel, copy to the clipboard and print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Ecran de suivi de la synchronisation des données
    /// </summary>
    public partial class ListeRapportsSynchroConnecteur : UIForm, IRapportSynchronisation
    {
        /// <summary>
        /// Module associé à l'UI ListeRapportsSynchroConnecteur
        /// </summary>
        public ListeRapportsSynchroConnecteurModule Module
        {
            get { return (ListeRapportsSynchroConnecteurModule)InternalModule; }
            set { InternalModule = value; }
        }

        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<ListeRapportsSynchroConnecteurModule>();
        }

        public ListeRapportsSynchroConnecteur()
        {
            InitializeComponent();
            InitializeModule();

            // The module keeps a reference to this screen through the interface it implements, not
            // through the concrete form type.
            Module.RapportSynchronisation = this;
            PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(ListeRapportsSynchroConnecteur_PrepareParamChanged);
        }

        void ListeRapportsSynchroConnecteur_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter or one of any other type is ignored, so the module is not
            // reinitialised.
            if (e.Param != null && e.Param is List<RapportSynchroConnecteur>)
            {
                Module.InitialiserModule(e.Param as List<RapportSynchroConnecteur>);
            }
        }

        public void ValiderFenetre()
        {
            // Raises the shared Ok command with this form as its target, so whatever command
            // binding handles Ok on this window does the validation.
            UICommands.Ok.Execute(null, this);
        }

        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // OfficeHelper decides from the grid and its current items source whether the
                // export is possible.
                return OfficeHelper.PasteInExcelCanExecute(this, xDataGrid_1, xDataGrid_1.ItemsSource);
            }
        }

        /// <summary>   Exporter contenu grille dans excel. </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, xDataGrid_1, xDataGrid_1.ItemsSource);
        }

        /// <summary>   Copier la sélection dans le presse-papiers. </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            Windows.Data.ClipboardCopyHelper.CopyAll(xDataGrid_1);
        }

        /// <summary>   Imprimer grille. </summary>
        public void ImprimerGrille()
        {
            using (ImpressionExtendedDataGrid impression = new ImpressionExtendedDataGrid())
            {
                // Before printing, hides each template column that has no ClipboardContentBinding.
                foreach (Microsoft.Windows.Controls.DataGridColumn c in this.xDataGrid_1.Columns)
                {
                    if (c is ExtendedDataGridTemplateColumn && (c as ExtendedDataGridTemplateColumn).ClipboardContentBinding == null)
                    {
                        c.Visibility = System.Windows.Visibility.Hidden;
                    }
                }

                // The print title is a localised resource string looked up by its key.
                impression.PrintGrid(xDataGrid_1, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.RapportSynchroSiteExterne"));

                // Applies the same test again to show those columns after printing. A matching
                // column becomes Visible even if it was not visible before printing.
                foreach (Microsoft.Windows.Controls.DataGridColumn c in this.xDataGrid_1.Columns)
                {
                    if (c is ExtendedDataGridTemplateColumn && (c as ExtendedDataGridTemplateColumn).ClipboardContentBinding == null)
                    {
                        c.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
    }
}
