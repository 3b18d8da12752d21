using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.Common;
using Lanlavik.Progiciel.Windows;
using Tools.IP.GC;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Client;
using CO.ExternalEntities;
using GC.Common.Entities;
#region CODE_REGION_USING
#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Logique d'interaction pour SaisieCollaborateursForm.xaml
    /// </summary>
    public partial class SaisieCollaborateursForm : UIForm, ISaisieTiersList
    {
        public SaisieCollaborateursModule Module
        {
            // The cast fails if InternalModule was set to anything other than a
            // SaisieCollaborateursModule; the constructor always assigns one through
            // InitializeModule.
            get { return (SaisieCollaborateursModule)InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieCollaborateursForm()
        {
            InitializeComponent();
            Title = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieCollaborateursForm.FormTitle");
            // The module is created before the ParamChanged handler is attached, so a parameter
            // received later always finds a Module to forward to.
            InitializeModule();
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieCollaborateursForm_ParamChanged);
        }

        #region Méthodes d'initialisation

        private void InitializeModule()
        {
            Module = new SaisieCollaborateursModule(this);
        }

        #endregion

        #region Méthodes de l'interface IImportExportExcelForm

        /// <summary>
        /// Détermine si l'export est possible
        /// </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            // Export is offered based on the whole ItemsSource, but ExporterContenuGrilleDansExcel
            // pastes only the selected rows.
            get { return OfficeHelper.PasteInExcelCanExecute(this, GridListeCollaborateurs, GridListeCollaborateurs.ItemsSource); }
        }

        /// <summary>
        /// Exporter le contenu du tableau dans Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, GridListeCollaborateurs, GridListeCollaborateurs.SelectedItems);
        }

        #endregion

        #region Methodes de l'interface ICopierContenuGrilleForm

        /// <summary>
        /// Copie la sélection de la grille dans le presse-papiers
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copies the whole grid, not just the selected rows.
            ClipboardCopyHelper.CopyAll(GridListeCollaborateurs);
        }

        #endregion ICopierContenuGrilleForm 

        #region INTERFACE IPrintableFormFocus
        /// <summary>
        /// Imprime la DataGrid passée en paramètre
        /// </summary>
        public void ImprimerGrille()
        {
            // The print helper is disposable; the using block releases it even when printing
            // throws.
            using (ImpressionExtendedDataGrid impressionDataGrid = new ImpressionExtendedDataGrid())
            {
                impressionDataGrid.PrintGrid(GridListeCollaborateurs, ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieCollaborateursForm.TitreImpression"), true, false);
            }
        }
        #endregion

        #region INTERFACE IPositionFocus
        /// <summary>
        /// Méthode qui permet de positionner le focus sur le premier champ de saisie.
        /// </summary>
        public void PositionnerFocusSurPremierInputElement()
        {
            // The focus call is queued at Background priority so it runs after pending layout and
            // rendering work; setting focus directly could target a text box that is not yet
            // loaded or visible.
            Dispatcher currentDispatcher = Dispatcher.CurrentDispatcher;
            currentDispatcher.BeginInvoke(new System.Action(() =>
            {
                UIFocusManager.SetFocus(this.xControlIdentifiants.xTextBoxNom);
            }), DispatcherPriority.Background);
        }
        #endregion

        #region INTERFACE ISaisieTiersPhysiqueForm

        /// <summary>
        /// Sélectionner l'onglet Identification
        /// </summary>
        public void SelectionnerOngletIdentification()
        {
            this.xOngletIdentification.IsSelected = true;
        }

        #endregion

        #region Méthodes privées
        /// <summary>
        /// Lorsque le formulaire reçoit un paramètre qui est le nouvel élément à poser en tant que nouveau principal.
        /// </summary>
        private void SaisieCollaborateursForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            Guid idTiersFourni;
            // A null parameter, or one whose string form is not a Guid, is ignored, so the current
            // selection stays unchanged.
            if (e.Param != null && Guid.TryParse(e.Param.ToString(), out idTiersFourni))
            {
                // The name says the supplied staff member is selected, or the first one if that id
                // is not in the list.
                this.Module.SelectionnerTiersFourniOuPremier(idTiersFourni);
            }

        }

        /// <summary>
        /// Ouvrir l'expander Detail.
        /// </summary>
        public void OuvrirExpanderDetail()
        {
            this.xExpander.IsExpanded = true;
        }

        #endregion //Méthodes privées
    }
}
