/*
 * A seller-entry form that lists entries in a grid, builds its own module and hands that module a
 * reference to itself as the list callback target. Grid export to Excel, clipboard copy and
 * printing are passed to helper classes along with the grid. The module can reach the focus, tab
 * and expander methods through that reference. When the form's parameter changes, it is parsed as
 * a Guid and the module is asked to select that entry or the first one.
 */
using System;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.GC.Common;
using Lanlavik.GC.Entities;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Prototype;
using System.Windows.Threading;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Interaction logic for SaisieVendeursForm.xaml
	/// </summary>
    public partial class SaisieVendeursForm : UIFormGC, ISaisieTiersList
	{
        #region Initialisation
        /// <summary>
        /// Module
        /// </summary>
        public SaisieVendeursModule Module
        {
            // The cast throws InvalidCastException if a different module type was stored in
            // InternalModule.
            get { return (SaisieVendeursModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
        /// <summary>
        /// Initaliser l'IModule
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieVendeursModule();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieVendeursForm()
        {
            // The components are built first so the controls exist, then the module is created,
            // which must exist before it receives this form as SaisieTiersList.
            this.InitializeComponent();
            this.InitializeModule();
            this.Module.SaisieTiersList = this;

            this.ParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieVendeursForm_ParamChanged);
        }
        #endregion

        #region IFormList members
        /// <summary>Accesseur à la propriété ExporterContenuGrilleDansExcelCanExecute présente dans l'interface IFormList</summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // The enabled check looks at the grid's whole ItemsSource, while the export below
                // sends only SelectedItems.
                return OfficeHelper.PasteInExcelCanExecute(this, this.GridListeVendeurs, this.GridListeVendeurs.ItemsSource);
            }
        }
        /// <summary>Déclenchement de l'export grille</summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, this.GridListeVendeurs, this.GridListeVendeurs.SelectedItems);
        }
        /// <summary>Déclenchement de la copie grille</summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            ClipboardCopyHelper.CopyAll(this.GridListeVendeurs);
        }
        /// <summary>Déclenchement de l'impression grille</summary>
        public void ImprimerGrille()
        {
            // The using block disposes the print helper as soon as PrintGrid returns.
            using (ImpressionExtendedDataGrid impressionExtDg = new ImpressionExtendedDataGrid())
            {
                impressionExtDg.PrintGrid(this.GridListeVendeurs, ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieVendeursForm.TitreImpression"), true, false);
            }
        }

        #endregion

        #region ISaisieTiersForm
        public void PositionnerFocusSurPremierInputElement()
        {
            // CurrentDispatcher belongs to the calling thread, so this must run on the UI thread.
            // Background priority delays the focus until pending higher-priority work such as
            // layout has run.
            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                UIFocusManager.SetFocus(this.xIdentifiantsPersonnePhysiqueControl1.xTextBoxNom);
            }), DispatcherPriority.Background, null);
        }

        public void SelectionnerOngletIdentification()
        {
            this.xOngletIdentification.IsSelected = true;
        }

        public void OuvrirExpanderDetail()
        {
            this.xExpander.IsExpanded = true;
        }
        #endregion

        #region Private method
        private void SaisieVendeursForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            Guid IdTiers;
            // A null parameter or text that is not a Guid, such as "abc", is ignored with no
            // selection change.
            if (e.Param != null)
            {
                if (Guid.TryParse(e.Param.ToString(), out IdTiers))
                {
                    Module.SelectionnerTiersFourniOuPremier(IdTiers);
                }
            }
        }
        #endregion

    }
}
