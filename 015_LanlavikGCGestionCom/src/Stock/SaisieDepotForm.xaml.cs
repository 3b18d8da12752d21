using System;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using GC.GestionCom.Entities;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using GC.Common.Entities;
using Lanlavik.GC.Common;
using Microsoft.Windows.Controls.Primitives;
using Lanlavik.GC.GestionCom.Tiers;
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Représente un V du module SaisieDepot. Attention : il est dynamiquement typé dans la définition XML
    /// du module.
    /// Cette classe contient toutes les actions relatives à la gestion fonctionnelle de ce V
    /// </summary>
    public partial class SaisieDepotForm : UIForm, ISaisieTiersList
    {
        #region Propriétés

        /// <summary>
        /// Accesseur à la propriété interne Module
        /// </summary>
        public SaisieDepotModule Module
        {
            get
            {
                // Direct cast: throws if InternalModule was set to another module type.
                return (SaisieDepotModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Permet de créer le module métier et d'en renseigner la propriété
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieDepotModule(this);
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur du V
        /// </summary>
        public SaisieDepotForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, and before Module is read on the next line,
            // which would otherwise cast a null InternalModule.
            InitializeModule();
            // Gives the module back a reference to this form, so it can call the tab, focus and
            // expander methods below.
            Module.SaisieTiersList = this;
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieDepotForm_ParamChanged);
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Lors de la reception des paramètre du V
        /// </summary>
        /// <param name="sender">Classe ayant levé l'evènement (ici le V)</param>
        /// <param name="e">Evènements associé : paramètre</param>
        private void SaisieDepotForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                if (e.Param is Depot)
                {
                    this.Module.CreerDepotDepuisTiers(e.Param as Depot);
                }
                else
                {
                    // The parameter is either a Depot, handled above, or a value whose text should
                    // be a third-party Guid; any other value is ignored without error.
                    Guid idTiersSelectionne;
                    // TryParse instead of Parse so that a non-Guid parameter does nothing rather
                    // than throwing while parameters are received.
                    if (Guid.TryParse(e.Param.ToString(), out idTiersSelectionne))
                    {
                        Module.SelectionnerTiersFourniOuPremier(idTiersSelectionne);
                    }
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Sélectionne l'onglet identification du dépôt
        /// </summary>
        public void SelectionnerOngletIdentification()
        {
            ((TabItem)this.xOngletIdentificationDepot).IsSelected = true;
        }

        /// <summary>
        /// Positionne le focus sur le premier élément d'un conteneur
        /// </summary>
        public void PositionnerFocusSurPremierInputElement()
        {
            // Queued at Background priority so the focus is set once pending layout and rendering
            // work has run; setting it at once could target a text box that is not yet ready to
            // take focus.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                UIFocusManager.SetFocus(xControlIdentifiants.xTextBoxNom);
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// La Form ne supporte pas la saisie de longs formulaires => le scroll est inactif par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Ouverture du panneau de détail
        /// </summary>
        public void OuvrirExpanderDetail()
        {
            this.xExtendedExpander.IsExpanded = true;
        }

        /// <summary>
        /// Vérifie s'il y a des lignes pour l'exportation dans Excel.
        /// </summary>
        /// <returns>True s'il il y a des lignes à exporter.</returns>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                return OfficeHelper.PasteInExcelCanExecute(this, this.xDataGridDepots, this.xDataGridDepots.ItemsSource);
            }
        }

        /// <summary>
        /// Action pour l'exportation dans Excel.
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            // Only the selected rows are exported, while the can-execute check above tests the
            // whole ItemsSource, so the action can be enabled with nothing selected.
            OfficeHelper.PasteInExcelExecute(this, this.xDataGridDepots, this.xDataGridDepots.SelectedItems);
        }

        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copies the whole grid, not just the selected rows.
            ClipboardCopyHelper.CopyAll(this.xDataGridDepots);
        }
        /// <summary>
        /// Imprimer la grille des liste des dépôts
        /// </summary>
        public void ImprimerGrille()
        {
            // The using block disposes the print helper even if printing throws.
            using (ImpressionExtendedDataGrid impressionExtendedDataGrid = new ImpressionExtendedDataGrid())
            {
                impressionExtendedDataGrid.PrintGrid(this.xDataGridDepots, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDepotForm.TitreImpression"), true, false);
            }
        }

        #endregion
    }
}
