using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Ecran de saisie des bureau de douanes.
    /// </summary>
    public partial class SaisieBureauDouanesForm : Lanlavik.Progiciel.Windows.UIForm, ISaisieTiersList
    {
        /// <summary>
        /// InitializeModule 
        /// </summary>
        private void InitializeModule()
        {
            Module = new SaisieBureauDouanesModule(this);
        }

        /// <summary>
        /// Accès au module associé
        /// </summary>
        public new SaisieBureauDouanesModule Module
        {
            // The cast assumes InternalModule always holds a SaisieBureauDouanesModule; assigning
            // another module type through the base class would make this getter throw.
            get { return (SaisieBureauDouanesModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur de la classe SaisieBureauDouanesForm
        /// </summary>
        public SaisieBureauDouanesForm()
        {
            // InitializeComponent must run before the module is created, since the module receives
            // this form and may reach the named controls.
            this.InitializeComponent();
            this.InitializeModule();
        }

        /// <summary>
        /// Détermine si une fenêtre doit ou ne doit pas être scrollable par défaut.
        /// </summary>
        /// <returns>true si scrollable, false sinon
        /// </returns>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #region Impression

        /// <summary>
        /// Indique si l'export Excel est possible.
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                return OfficeHelper.PasteInExcelCanExecute(this, xGridBureauDouanes, xGridBureauDouanes.ItemsSource);
            }
        }

        /// <summary>
        /// Clic sur le bouton Exporter Excel.
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            // Only the selected rows are pasted, while the can-execute check looks at the whole
            // ItemsSource, so the command can be enabled with nothing selected.
            OfficeHelper.PasteInExcelExecute(this, xGridBureauDouanes, xGridBureauDouanes.SelectedItems);
        }

        /// <summary>
        /// Copie de la grille dans le presse-papier.
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copies the whole grid, not only the selected rows, despite the method name.
            ClipboardCopyHelper.CopyAll(xGridBureauDouanes);
        }

        /// <summary>
        /// Impression de la grille.
        /// </summary>
        public void ImprimerGrille()
        {
            // The print helper is disposed right after PrintGrid, so printing must complete within
            // this call.
            using (ImpressionExtendedDataGrid impressionExtendedDataGrid = new ImpressionExtendedDataGrid())
            {
                impressionExtendedDataGrid.PrintGrid(xGridBureauDouanes, ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieBureauDouanesForm.TitreImpression"), true, false);
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Positionner le focus sur le premier input Element si il existe
        /// </summary>
        public void PositionnerFocusSurPremierInputElement()
        {
            // Deferred at Background priority so the focus is set after layout and pending input
            // have run; focusing directly here could be overridden by the window's own initial
            // focus.
            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                                                                      {
                                                                          UIFocusManager.SetFocus(this.xLookupNumBureauDouanes);
                                                                      }), DispatcherPriority.Background);
        }


        /// <summary>
        /// Sélection de l'onglet Identification.
        /// </summary>
        public void SelectionnerOngletIdentification()
        {
            xOngletIdentification.IsSelected = true;
        }

        /// <summary>
        /// Ouvre l'expander du detail
        /// </summary>
        public void OuvrirExpanderDetail()
        {
            // Expands the detail panel so the identification fields become visible before focus or
            // editing.
            xExtendedExpender.IsExpanded = true;
        }

        #endregion
    }
}
