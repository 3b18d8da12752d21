/*
 * Code-behind for a statistics form on commercial actions. The constructor builds the view,
 * creates a StatistiquesActionCommercialeModule through the factory and gives the module two
 * interface references to this form. It then binds the toolbar and action buttons to the modify
 * commands of the article, client and document tab controls. Export, copy and print each go to
 * exactly one child control: the selection control while it is visible, otherwise the control of
 * the selected tab. ImprimerContainerGraphique1 picks the graphic element to print from the
 * synthesis display mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.GRC.UIControls;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Logique d'interaction pour StatistiquesActionCommercialeForm.xaml
    /// </summary>
    public partial class StatistiquesActionCommercialeForm : UIFormGC, IStatistiquesActionCommerciale, IStatistiqueCommerciale
    {
        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            // Assigning through the Module setter stores the new module in InternalModule.
            this.Module = UIModuleFactory.CreateModule<StatistiquesActionCommercialeModule>();
        }


        /// <summary>
        /// Hides the base Module with a typed view of InternalModule. The getter casts, so
        /// InternalModule must hold this module type.
        /// </summary>
        public new StatistiquesActionCommercialeModule Module
        {
            get { return (StatistiquesActionCommercialeModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }


        public StatistiquesActionCommercialeForm()
        {
            // InitializeComponent must run first, because the command bindings below use the named
            // child controls it creates. The module must then exist before its properties are set.
            this.InitializeComponent();
            this.InitializeModule();
            this.Module.StatistiqueActionCommerciale = this;
            this.Module.IStatistiqueCommerciale = this;

            // Each toolbar button and its matching action button share one command instance, so
            // they run the same command and share its CanExecute state.
            xToolBarModifierArticle.Command = xOngletArticleControl.ModifierArticleCommand;
            xActionModifierArticle.Command = xOngletArticleControl.ModifierArticleCommand;
            xToolBarModifierClient.Command = xOngletClientControl.ModifierClientCommand;
            xActionModifierClient.Command = xOngletClientControl.ModifierClientCommand;
            xToolBarModifierDocument.Command = xOngletDocumentControl.ModifierDocumentCommand;
            xActionModifierDocument.Command = xOngletDocumentControl.ModifierDocumentCommand;
        }

        /// <summary>
        /// Returns true whichever grid is shown, so export is always offered.
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute()
        {
            return true;
        }

        public void ExporterContenuGrilleDansExcel()
        {
            // The visible selection control takes priority over any tab. For example, if it is
            // hidden and the Clients tab is selected, the client control exports. If no condition
            // matches, nothing is exported.
            if (xActionCommercialeSelectionControl.IsVisible)
            {
                xActionCommercialeSelectionControl.ExporterContenuGrilleDansExcel();
            }
            else if (xOngletArticles.IsSelected)
            {
                xOngletArticleControl.ExporterContenuGrilleDansExcel();
            }
            else if (xOngletClients.IsSelected)
            {
                xOngletClientControl.ExporterContenuGrilleDansExcel();
            }
            else if (xOngletDocuments.IsSelected)
            {
                xOngletDocumentControl.ExporterContenuGrilleDansExcel();
            }
            else if (xOngletSyntheses.IsSelected)
            {
                xOngletSyntheseControl.ExporterContenuGrilleDansExcel();
            }
        }

        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Uses the same priority order as export: the selection control first, then the
            // selected tab.
            if (xActionCommercialeSelectionControl.IsVisible)
            {
                xActionCommercialeSelectionControl.CopierSelectionGrilleDansPressePapiers();
            }
            else if (xOngletArticles.IsSelected)
            {
                xOngletArticleControl.CopierSelectionGrilleDansPressePapiers();
            }
            else if (xOngletClients.IsSelected)
            {
                xOngletClientControl.CopierSelectionGrilleDansPressePapiers();
            }
            else if (xOngletDocuments.IsSelected)
            {
                xOngletDocumentControl.CopierSelectionGrilleDansPressePapiers();
            }
            else if (xOngletSyntheses.IsSelected)
            {
                xOngletSyntheseControl.CopierSelectionGrilleDansPressePapiers();
            }
        }

        public void ImprimerGrille()
        {
            // Uses the same dispatch order as export and copy.
            if (xActionCommercialeSelectionControl.IsVisible)
            {
                xActionCommercialeSelectionControl.ImprimerGrille();
            }
            else if (xOngletArticles.IsSelected)
            {
                xOngletArticleControl.ImprimerGrille();
            }
            else if (xOngletClients.IsSelected)
            {
                xOngletClientControl.ImprimerGrille();
            }
            else if (xOngletDocuments.IsSelected)
            {
                xOngletDocumentControl.ImprimerGrille();
            }
            else if (xOngletSyntheses.IsSelected)
            {
                xOngletSyntheseControl.ImprimerGrille();
            }
        }


        public FrameworkElement ImprimerContainerGraphique1()
        {
            // In SansDecoupage mode, returns the element named xZoneGraphique found inside
            // xGrapheComparatif, or null if FindName finds none. In any other mode, returns the
            // whole xGrilleGraphe.
            if (this.Module.StatistiquesSyntheseUI.VisibiliteMultiActions == VisibiliteMultiActionsType.SansDecoupage)
            {
                return (FrameworkElement)xOngletSyntheseControl.xGrapheComparatif.FindName("xZoneGraphique");
            }
            else
            {
                return this.xOngletSyntheseControl.xGrilleGraphe;
            }
        }
    }
}
