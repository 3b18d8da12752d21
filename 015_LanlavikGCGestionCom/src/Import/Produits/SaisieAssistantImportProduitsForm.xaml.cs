/*
 * Runs a product import wizard in a dialog. The constructor creates the module, subscribes to
 * parameter changes and to the wizard's cancel and finish events, and presets a product
 * integration import whose file has a header row. OuvrirAssistant sets whether the import action
 * is shown and opens the dialog with an InfosRetourImport. ParamChanged stores that object on the
 * module, binds the wizard control and jumps to the first step. The finish and cancel handlers
 * write the outcome back into that same object before closing.
 */
#region Using

using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Import.Produits.MoteurImportProduits;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImport.SaisieTransformationTarif;
using GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImport.SaisieTransformationProduit;

#endregion


namespace Lanlavik.GC.GestionCom.Import.Produits
{
    /// <summary>
    /// fenêtre d assistant import produits 
    /// </summary>
    public partial class SaisieAssistantImportProduitsForm : UIForm
    {
        /// <summary>
        /// Built by MethodePourTestOuvertureFenetres and read only by ParamChanged, when the
        /// incoming parameter is null and the flag below is set.
        /// </summary>
        private InfosRetourImport _paramPourTestOuvertureFenetre;
        private bool _estTestOuvertureFenetreActif;

        #region initialisation

        /// <summary>
        /// Initialisation du constructeur
        /// </summary>
        private void InitializeModule()
        {
            // The Module getter casts InternalModule back, so InternalModule must keep holding a
            // SaisieAssistantImportProduitsModule or the cast throws.
            Module = new SaisieAssistantImportProduitsModule();
        }

        /// <summary>
        /// Accès au module
        /// </summary>
        public SaisieAssistantImportProduitsModule Module
        {
            get { return (SaisieAssistantImportProduitsModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Bordure shell non visible
        /// </summary>
        public override bool DialogHostWithBorder
        {
            get { return (false); }
        }

        /// <summary>
        /// Constructeur du form de saisie import fiche article
        /// </summary>
        public SaisieAssistantImportProduitsForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // Subscribed here so that the parameter passed through ShowDialog later reaches
            // ParamChanged, which starts the wizard.
            ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieAssistantImportProduitsForm_ParamChanged);
            Module.ImportWizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(ImportWizardManager_CancelExecuted);
            Module.ImportWizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(ImportWizardManager_FinishExecuted);

            // Default choices. OuvrirAssistant may replace ChoixImport with Configuration before
            // the dialog is shown.
            Module.CurrentItem.ChoixImport = ImportCst.TypeChoixImport.Produits;
            Module.CurrentItem.ChoixFichier = ImportCst.TypeChoixFichier.Intégration;
            Module.CurrentItem.FichierAvecEnTete = true;
        }

        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            // Empty path and window state with the choice Annulé, so a caller reading this object
            // sees a cancelled import unless the finish handler overwrites it.
            _paramPourTestOuvertureFenetre = new InfosRetourImport();
            _paramPourTestOuvertureFenetre.CheminComplet = "";
            _paramPourTestOuvertureFenetre.ChoixImport = ImportCst.TypeChoixImport.Annulé;
            _paramPourTestOuvertureFenetre.EtatFenetre = "";
            // Enables the null-parameter branch in ParamChanged. Without it, a null parameter
            // leaves InfosImportArticleInterop unset.
            _estTestOuvertureFenetreActif = true;
        }

        /// <summary>
        /// Initialisation de la fenêtre
        /// </summary>
        /// <param name="configurerSeulement">booléen</param>
        /// <param name="infosImportArticleInterop">informations</param>
        /// <param name="dialogHostButton">dialogHostButton</param>
        public void OuvrirAssistant(
            bool configurerSeulement,
            InfosRetourImport infosImportArticleInterop,
            DialogHostButton dialogHostButton)
        {

            // Configuration-only mode hides the import action and opens an edit only if none is
            // open. The Configuration choice is later copied into the caller's object by the
            // finish handler.
            if (configurerSeulement)
            {
                Module.VisibiliteImporter = Visibility.Collapsed;
                if (!Module.CurrentItem.IsEditing)
                {
                    Module.CurrentItem.BeginEdit();
                }

                Module.CurrentItem.ChoixImport = ImportCst.TypeChoixImport.Configuration;
            }
            else
            {
                Module.VisibiliteImporter = Visibility.Visible;
            }

            // The infos object becomes the dialog parameter that ParamChanged receives.
            ShowDialog(infosImportArticleInterop, dialogHostButton);
        }

        #endregion

        #region Private

        /// <summary>
        /// Retour OK de l'utilisateur dans l'assistant
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argments pour l'évènement FinishExecuted</param>
        private void ImportWizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // Path and state are written back only for non-standard file imports. The caller's
            // path is kept unless the engine produced a non-empty destination path.
            if (!Module.CurrentItem.ImportFichierStandard && Module.InfosImportArticleInterop != null)
            {
                if (!string.IsNullOrEmpty(Module.UnMoteurImport.CheminFichierDestination))
                {
                    Module.InfosImportArticleInterop.CheminComplet = Module.UnMoteurImport.CheminFichierDestination;
                }

                // InfosImportArticleInterop is only written here when the caller supplied it
                // through ParamChanged.
                Module.InfosImportArticleInterop.EtatFenetre = Lanlavik.Windows.DialogResult.OK.ToString();
            }

            if (Module.InfosImportArticleInterop != null)
            {
                // The chosen import type is returned for standard and non-standard imports alike.
                Module.InfosImportArticleInterop.ChoixImport = Module.CurrentItem.ChoixImport;
            }

            // When EstAnnule is set, the edit is not ended and the window stays open, although the
            // infos fields above were already updated.
            if (!Module.EstAnnule)
            {
                Module.EndEdit();
                DialogResult = Lanlavik.Windows.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Handler de l'évènement d'annulation de l'assistant
        /// </summary>
        /// <param name="sender">Objet envoyant l'évènement</param>
        /// <param name="e">Argments pour l'évènement CancelExecuted</param>
        private void ImportWizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // Only a Close result is handled; any other DialogResult leaves the wizard as it is.
            if (DialogResult == Lanlavik.Windows.DialogResult.Close)
            {
                if (Module.CurrentItem != null)
                {
                    // A source file named in either the product or the price transformation counts
                    // as unsaved work, so the user must confirm with OK. Cancel keeps the wizard
                    // open with its edits.
                    if (Module.CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name != null ||
                        Module.CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name != null)
                    {
                        if (Lanlavik.Windows.DialogBox.ShowMessage(
                                Lanlavik.ApplicationResources.Instance.GetString("Common.Import.Transformations.MessageConfirmationSortie"),
                                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            // Business results are cleared and the edit is cancelled before the
                            // caller is told the window was cancelled.
                            Module.ClearBusinessResult();
                            Module.CancelEdit();
                            if (Module.InfosImportArticleInterop != null)
                            {
                                Module.InfosImportArticleInterop.EtatFenetre = Lanlavik.Windows.DialogResult.Cancel.ToString();
                            }
                            DialogResult = Lanlavik.Windows.DialogResult.Cancel;
                            Close();
                        }
                    }
                    else
                    {
                        // Nothing was selected, so the dialog closes without asking, using the
                        // same cleanup as the confirmed path.
                        Module.ClearBusinessResult();
                        Module.CancelEdit();
                        if (Module.InfosImportArticleInterop != null)
                        {
                            Module.InfosImportArticleInterop.EtatFenetre = Lanlavik.Windows.DialogResult.Cancel.ToString();
                        }
                        DialogResult = Lanlavik.Windows.DialogResult.Cancel;
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Paramètres envoyé à la fenêtre
        /// </summary>
        /// <param name="sender">Info sender</param>
        /// <param name="e">Argments pour l'évènement</param>
        private void SaisieAssistantImportProduitsForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {

            // A null parameter with the test setup active takes the prepared object and cancels
            // any open edit. A parameter of any other type leaves InfosImportArticleInterop
            // unchanged.
            if (e.Param == null
                && _paramPourTestOuvertureFenetre != null
                && _estTestOuvertureFenetreActif)
            {
                Module.InfosImportArticleInterop = _paramPourTestOuvertureFenetre;
                Module.CancelEdit();
            }
            else if (e.Param is InfosRetourImport)
            {
                Module.InfosImportArticleInterop = e.Param as InfosRetourImport;
            }

            // The control is bound to the manager before GotoStep so that the step it jumps to is
            // the one displayed.
            this.xMonWizardManager.Manager = Module.ImportWizardManager;
            Module.ImportWizardManager.GotoStep(SaisieAssistantImportProduitsModule.ChoixTraitement, Module);
        }

        /// <summary>
        /// Action du bouton sélectionner le fichier source
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Evènement en question</param>
        private void _xSelectionnerFichierSource_Click(object sender, RoutedEventArgs e)
        {
            // File selection and loading are left to the module.
            Module.ChargerImport();
        }

        #endregion
    }
}
