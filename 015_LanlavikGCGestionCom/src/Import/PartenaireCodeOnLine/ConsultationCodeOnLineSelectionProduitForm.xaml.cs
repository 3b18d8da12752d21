/*
 * Code-behind for a WPF form that shows product lines for Code On Line, backed by a
 * ConsultationCodeOnLineSelectionProduitModule created at construction. The parameter passed
 * through PrepareParamChanged decides what the form shows: a list of product ids gives one empty
 * report line per id, while a list of report lines turns on the report column and widens the
 * window. The print button sends the details grid to the report helper.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
using Lanlavik.Reporting.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Logique d'interaction pour ConsultationCodeOnLineSelectionProduitForm.xaml
    /// </summary>
    public partial class ConsultationCodeOnLineSelectionProduitForm 
    {
        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance du formulaire de consultation des produits Code On Line sélectionnés
        /// </summary>
        public ConsultationCodeOnLineSelectionProduitForm()
        {
            // The XAML must be loaded before the module is created and the handler is attached,
            // since the handler uses the grid column and the module.
            InitializeComponent();

            InitializeModule();

            // Lines are added only in response to this event, so the form stays empty until a
            // parameter is prepared.
            this.PrepareParamChanged += ConsultationCodeOnLineSelectionProduitForm_PrepareParamChanged;
        }

        private void ConsultationCodeOnLineSelectionProduitForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any other parameter type is ignored and leaves the list unchanged.
            if (e.Param is IEnumerable<Guid>)
            {
                foreach (var idProduit in e.Param as IEnumerable<Guid>)
                {
                    // Each id becomes a new line that has only ProduitId set, and duplicate ids
                    // give duplicate lines.
                    this.Module.CurrentItems.AddEntity(new CodeOnLineRapportLigneMessageSynchro() { ProduitId = idProduit });
                }
            }
            else if (e.Param is IEnumerable<CodeOnLineRapportLigneMessageSynchro>)
            {
                // Only the report-line parameter shows the processing report.
                Module.RapportTraitementVisibilite = Visibility.Visible;
                this.Module.CurrentItems.AddRangeEntity(e.Param as IEnumerable<CodeOnLineRapportLigneMessageSynchro>);
                // The window grows by the text column's width each time this branch runs; it is
                // never shrunk back.
                this.Width = this.Width + this.xColonneTexte.Width.Value;
            }
        }

        #endregion

        #region Private

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ConsultationCodeOnLineSelectionProduitModule>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Module de la forme
        /// </summary>
        public new ConsultationCodeOnLineSelectionProduitModule Module
        {
            // The base module is cast to this form's module type, matching the type created in
            // InitializeModule.
            get { return (ConsultationCodeOnLineSelectionProduitModule)InternalModule; }
        }

        #endregion

        #region Event

        private void Imprimer_Click(object sender, RoutedEventArgs e)
        {
            // Prints the details grid as it is displayed, with both optional arguments left null.
            ExtendedDataGridReportHelper.Print(this.xDgDetails,null,null);
        }

        #endregion
    }
}
