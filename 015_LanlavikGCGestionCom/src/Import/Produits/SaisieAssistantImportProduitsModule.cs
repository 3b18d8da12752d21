/*
 * Runs a multi-step wizard that converts a product (Produit) or price (Tarif) source file into a
 * destination file. The constructor subscribes the handlers to the wizard manager's events and
 * adds the edited entity. ChargerImport stores the chosen source path, which is what lets Next
 * leave ChoixTraitement. That Next checks the file is not empty, builds the ImportDonneesManager
 * kept in UnMoteurImport, and fills the UI with destination columns, source columns and available
 * transformations. The next Next reads the source content and shows the result on a validation
 * page, and Finish copies the working output to a path the user picks.
 */
namespace Lanlavik.GC.GestionCom.Import.Produits
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Import;
    using Lanlavik.GC.Common.Import.GestionFichier;
    using Lanlavik.GC.Common.UI;
    using Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using DialogResult = System.Windows.Forms.DialogResult;

    /// <summary>
    /// MoteurImport() and UnMoteurImport expose the same engine field. That engine stays null until
    /// Next is pressed on ChoixTraitement with a non-empty product or price file.
    /// </summary>
    public class SaisieAssistantImportProduitsModule : UIItemModule<AssistantImportProduitsUI, AssistantImportProduitsUIView>, IAssistantMoteurImport
    {
        #region Private Field

        /// <summary>
        /// Moteur d'import associé au paramétrages de la transformation des données
        /// </summary>
        private ImportDonneesManager _unMoteurImport;

        /// <summary>
        /// Infos retour import interop
        /// </summary>
        private InfosRetourImport _infosImportArticleInterop;

        /// <summary>
        /// Written only by the Finish handler: false after the save dialog is confirmed, true when
        /// it is dismissed. It keeps its default until Finish runs with an engine present.
        /// </summary>
        private bool _estAnnule;

        /// <summary>
        /// The _wizard manager
        /// </summary>
        private WizardManager _wizardManager;

        #endregion

        #region Etapes

        /// <summary>
        /// Etape du choix du traitement
        /// </summary>
        public static readonly WizardStepId ChoixTraitement = new WizardStepId("ChoixTraitement");

        /// <summary>
        /// Etape de transformation des articles
        /// </summary>
        public static readonly WizardStepId PageTransformationArticle = new WizardStepId("PageTransformationArticle");

        /// <summary>
        /// Etape de validation des articles
        /// </summary>
        public static readonly WizardStepId PageValidationArticle = new WizardStepId("PageValidationArticle");

        /// <summary>
        /// Etape de transformation des tarifs
        /// </summary>
        public static readonly WizardStepId PageTransformationTarif = new WizardStepId("PageTransformationTarif");

        /// <summary>
        /// Etape de validation des tarifs
        /// </summary>
        public static readonly WizardStepId PageValidationTarif = new WizardStepId("PageValidationTarif");

        #endregion

        /// <summary>
        /// Donne le moteur d'import actuel.
        /// </summary>
        /// <returns>The <see cref="ImportDonneesManager" />.</returns>
        public ImportDonneesManager MoteurImport()
        {
            // Returns null until GotoNextStep has created an engine. Each later Next on
            // ChoixTraitement replaces it with a new instance.
            return UnMoteurImport;
        }

        /// <summary>
        /// Moteur d'import associé au paramétrages de la transformation des données
        /// </summary>
        public ImportDonneesManager UnMoteurImport
        {
            get { return _unMoteurImport; }
            set { _unMoteurImport = value; }
        }

        /// <summary>
        /// Données en retour interop de l'import
        /// </summary>
        public InfosRetourImport InfosImportArticleInterop
        {
            get { return _infosImportArticleInterop; }
            set { _infosImportArticleInterop = value; }
        }

        #region Propertysetter

        /// <summary>
        /// Holds the outcome of the most recent Finish. It is not reset when the wizard moves
        /// between steps.
        /// </summary>
        public bool EstAnnule
        {
            get { return _estAnnule; }
            set { _estAnnule = value; }
        }

        /// <summary>
        /// Registered as a view value whose default is Visible. The VisibiliteImporter property
        /// reads and writes it.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<AssistantImportProduitsUI>>.ViewValueProperty<SaisieAssistantImportProduitsModule, Visibility> VisibiliteImporterProperty = new ViewBase<ItemOfEntity<AssistantImportProduitsUI>>.ViewValueProperty<SaisieAssistantImportProduitsModule, Visibility>("VisibiliteImporter", Visibility.Visible);

        /// <summary>
        /// Gets or sets the VisibiliteImporter
        /// </summary>
        /// <value>The <see cref="Visibility" />.</value>
        public Visibility VisibiliteImporter
        {
            get { return GetValue(VisibiliteImporterProperty); }
            set { SetValue(VisibiliteImporterProperty, value); }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SaisieAssistantImportProduitsModule" /> class.
        /// </summary>
        public SaisieAssistantImportProduitsModule()
        {
            // Touching ImportWizardManager here creates the manager through its lazy getter, so
            // every handler is attached to that same instance.
            ImportWizardManager.CanCancelExecute += MonWizardManager_CanCancelExecute;
            ImportWizardManager.CanNextExecute += MonWizardManager_CanNextExecute;
            ImportWizardManager.NextExecuted += MonWizardManager_NextExecuted;
            ImportWizardManager.CanFinishExecute += MonWizardManager_CanFinishExecute;
            ImportWizardManager.AfterPrevious += ImportWizardManager_AfterPrevious;
            ImportWizardManager.FinishExecuted += this.ImportWizardManager_FinishExecuted;

            // The handler is subscribed before Add() is called, so it is already attached when the
            // new entity is added.
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.Add();
        }

        /// <summary>
        /// Finish handler. It shows the save dialog only when an engine exists. The engine can be
        /// missing when Finish is enabled through ImportFichierStandard and Next was never used, in
        /// which case nothing is saved and EstAnnule keeps its value.
        /// </summary>
        private void ImportWizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            if (UnMoteurImport != null)
            {
                SaveFileDialog saveDialog = EnregistrerFichierDestination();
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // The converted file is copied over any existing file at the chosen path, then
                    // the working file is removed.
                    try
                    {
                        var cheminTravail = UnMoteurImport.CheminFichierDestination;
                        File.Copy(cheminTravail, saveDialog.FileName, true);
                        // The engine is pointed at the saved copy before the working file is
                        // deleted. If File.Copy throws, the remaining lines of the try are
                        // skipped, so the path and the working file stay as they were.
                        UnMoteurImport.CheminFichierDestination = saveDialog.FileName;
                        File.Delete(cheminTravail);
                    }
                    catch (IOException ex) { Console.WriteLine(ex); }
                    // Set to false whenever the dialog returned OK, including when the copy or
                    // delete raised an IOException that was caught and written to the console.
                    _estAnnule = false;
                }
                else
                    _estAnnule = true;
            }
        }

        /// <summary>
        /// Gestion de l'événement FirstExecuted du Manager
        /// - Initialisation des cases à cocher
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Default choices applied on the manager's first execution: the AideaMAge import type
            // and the emissionCsv file type. emissionCsv also decides the filter the source dialog
            // opens with.
            CurrentItem.ChoixImport = ImportCst.TypeChoixImport.AideaMAge;
            CurrentItem.ChoixFichier = ImportCst.TypeChoixFichier.emissionCsv;
        }

        /// <summary>
        /// Gestion du assistant d'import
        /// </summary>
        public WizardManager ImportWizardManager
        {
            get
            {
                // The manager is created on first access, and the same instance is returned from
                // then on.
                if (_wizardManager == null)
                    _wizardManager = new WizardManager();
                return _wizardManager;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:NextExecuted" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void MonWizardManager_NextExecuted(object sender, EventArgs e)
        {
            // All step logic lives in GotoNextStep. This handler only forwards the Next command to
            // it.
            GotoNextStep();
        }

        /// <summary>
        /// Raises the <see cref="E:AfterPrevious" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ImportWizardManager_AfterPrevious(object sender, EventArgs e)
        {
            GotoPreviousStep();
        }

        /// <summary>
        /// Raises the <see cref="E:CanFinishExecute" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WizardCanExecuteEventArgs" /> instance containing the event data.</param>
        private void MonWizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Finish stays disabled until an entity exists, because every later test reads
            // CurrentItem.
            if (CurrentItem == null)
            {
                e.CanExecute = false;
                return;
            }

            // Finish is allowed on either validation page, or on any step when
            // ImportFichierStandard is set. For example, on PageTransformationArticle with
            // ImportFichierStandard false, Finish is disabled.
            if (ImportWizardManager.CurrentStep.Id == PageValidationArticle || ImportWizardManager.CurrentStep.Id == PageValidationTarif || CurrentItem.ImportFichierStandard)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// Raises the <see cref="E:CanNextExecute" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WizardCanExecuteEventArgs" /> instance containing the event data.</param>
        private void MonWizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            if (CurrentItem == null)
            {
                e.CanExecute = false;
                return;
            }

            // Next is disabled on the two validation pages, which are the last steps. It is also
            // disabled in standard-file mode, where the user can only finish.
            if ((ImportWizardManager.CurrentStep.Id == PageValidationArticle || ImportWizardManager.CurrentStep.Id == PageValidationTarif) || CurrentItem.ImportFichierStandard)
            {
                e.CanExecute = false;
                return;
            }

            // On ChoixTraitement, Next needs a source file for the selected type. Only a null Name
            // blocks it here. Import types other than Produit and Tarif fall through to true.
            if (ImportWizardManager.CurrentStep.Id == ChoixTraitement)
            {
                if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Produit && CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name == null)
                {
                    e.CanExecute = false;
                    return;
                }

                if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Tarif && CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name == null)
                {
                    e.CanExecute = false;
                    return;
                }
            }

            e.CanExecute = true;
        }

        /// <summary>
        /// Raises the <see cref="E:CanCancelExecute" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WizardCanExecuteEventArgs" /> instance containing the event data.</param>
        private void MonWizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is allowed on every step.
            e.CanExecute = true;
        }

        /// <summary>
        /// Gotoes the previous step.
        /// </summary>
        private void GotoPreviousStep()
        {
            // Only the two transformation pages need work on Previous. The result pane is hidden
            // and the transformation pane is shown again. Pending edits are committed, the view is
            // refreshed, and RAZResultat clears the previous result, so a later Next recomputes
            // it.
            if (ImportWizardManager.CurrentStep.Id == PageTransformationArticle)
            {
                CurrentItem.AssistantTransformationProduit.EtapeResultatRightType = Visibility.Collapsed;
                CurrentItem.AssistantTransformationProduit.EtapeTransformationRightType = Visibility.Visible;
                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.EndEdit();
                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.Refresh();
                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.RAZResultat();
            }
            else if (ImportWizardManager.CurrentStep.Id == PageTransformationTarif)
            {
                CurrentItem.AssistantTransformationTarif.EtapeResultatRightType = Visibility.Collapsed;
                CurrentItem.AssistantTransformationTarif.EtapeTransformationRightType = Visibility.Visible;
                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.EndEdit();
                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.Refresh();
                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.RAZResultat();
            }
        }

        /// <summary>
        /// Gotoes the next step.
        /// </summary>
        private void GotoNextStep()
        {
            // A null CurrentStep means the wizard has not started. The first Next then opens
            // ChoixTraitement and passes this module to GotoStep.
            var currentStep = ImportWizardManager.CurrentStep;

            if (currentStep == null)
            {
                ImportWizardManager.GotoStep(ChoixTraitement, this);
                return;
            }

            // The BusinessResult created by VerifierSiFichierVide is passed on to the engine
            // constructor. CheckBusinessResult on that result then decides whether the wizard
            // moves to the transformation page.
            BusinessResult br;
            if (currentStep.Id == ChoixTraitement)
            {
                if (CurrentItem.ChoixImport != ImportCst.TypeChoixImport.AideaMAge || CurrentItem.ChoixImport != ImportCst.TypeChoixImport.EasyMat)
                {
                    // Product path. It runs only when a source name was set by ChargerImport.
                    if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Produit && !String.IsNullOrEmpty(CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name))
                    {
                        // A zero-length file does not build an engine. Its error result goes to
                        // ThrowBusinessResult instead.
                        if (!VerifierSiFichierVide(CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name, out br))
                        {
                            // A new engine replaces any earlier one. It is built from the source
                            // path, the Produit type and the header-row flag.
                            UnMoteurImport = new ImportDonneesManager(CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name, ImportCst.TypeChoixImport.Produit, CurrentItem.FichierAvecEnTete, br);
                            if (CheckBusinessResult(br))
                            {
                                // Obtenir le nom des colonnes
                                ObtenirColonnes(UnMoteurImport);

                                // Ajout des transformations à la liste déroulante si elles ne sont pas déjà présentes
                                if (DonneListeTransformationsProduit().Count != CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.ListTransformationPossible.Count)
                                {
                                    // DonneListeTransformationsProduit builds a fresh list of
                                    // seven entries on each call, and those entries are appended
                                    // to the dropdown. For example, on the first pass the dropdown
                                    // holds 0 entries, 0 differs from 7, and seven entries are
                                    // added. On a later pass with 7 already present, nothing is
                                    // added.
                                    foreach (var transformation in DonneListeTransformationsProduit())
                                    {
                                        CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.ListTransformationPossible.AddEntity(transformation);
                                    }
                                }
                                // After the step change, the transformation pane is shown. EndEdit
                                // commits the column edits opened by BeginEdit in ObtenirColonnes,
                                // and Refresh updates the bound view.
                                ImportWizardManager.GotoStep(PageTransformationArticle);
                                CurrentItem.AssistantTransformationProduit.EtapeResultatRightType = Visibility.Collapsed;
                                CurrentItem.AssistantTransformationProduit.EtapeTransformationRightType = Visibility.Visible;
                                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.EndEdit();
                                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.Refresh();
                            }
                        }
                        else
                            ThrowBusinessResult(br);
                    }
                    else if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Tarif && !String.IsNullOrEmpty(CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name))
                    {
                        // Price path. It follows the product path, using the Tarif assistant and
                        // the Tarif import type.
                        if (!VerifierSiFichierVide(CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name, out br))
                        {
                            UnMoteurImport = new ImportDonneesManager(CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name, ImportCst.TypeChoixImport.Tarif, CurrentItem.FichierAvecEnTete, br);
                            if (CheckBusinessResult(br))
                            {
                                // Obtenir le nom des colonnes
                                ObtenirColonnes(UnMoteurImport);

                                // Ajout des transformations à la liste déroulante si elles ne sont pas déjà présentes
                                if (DonneListeTransformationsProduit().Count != CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.ListTransformationPossible.Count)
                                {
                                    foreach (var transformation in DonneListeTransformationsTarif())
                                    {
                                        CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.ListTransformationPossible.AddEntity(transformation);
                                    }
                                }
                                // Same display sequence as the product path, applied to the Tarif
                                // assistant after moving to PageTransformationTarif.
                                ImportWizardManager.GotoStep(PageTransformationTarif);
                                CurrentItem.AssistantTransformationTarif.EtapeResultatRightType = Visibility.Collapsed;
                                CurrentItem.AssistantTransformationTarif.EtapeTransformationRightType = Visibility.Visible;
                                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.EndEdit();
                                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.Refresh();
                            }
                        }
                        else
                            ThrowBusinessResult(br);
                    }
                }
            }
            else if (currentStep.Id == PageTransformationArticle)
            {
                // Before the validation page, the source content is read into the engine using the
                // application path. A failed check stops the step change.
                var res = FichierSourceCSV.LireContenuFichierSource(Lanlavik.Progiciel.Windows.Application.Current.ApplicationPath, UnMoteurImport);
                if (!CheckBusinessResult(res))
                    return;
                // Destination column edits still pending from ObtenirColonnes are committed before
                // the step change, and only when an edit is actually open.
                if (CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.IsEditing)
                     CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.EndEdit();

                ImportWizardManager.GotoStep(PageValidationArticle);
                CurrentItem.AssistantTransformationProduit.EtapeTransformationRightType = Visibility.Collapsed;
                CurrentItem.AssistantTransformationProduit.EtapeResultatRightType = Visibility.Visible;
                // The validation page swaps the panes and asks the assistant to display the result
                // computed by the current engine.
                CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.AfficherResultat(true, MoteurImport());
            }
            else if (currentStep.Id == PageTransformationTarif)
            {
                // Same read-and-check as the article branch. A failed result leaves the wizard on
                // PageTransformationTarif.
                var res = FichierSourceCSV.LireContenuFichierSource(Lanlavik.Progiciel.Windows.Application.Current.ApplicationPath, UnMoteurImport);
                if (!CheckBusinessResult(res))
                    return;
                // Commits pending Tarif destination column edits, as in the article branch.
                if (CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.IsEditing)
                    CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.EndEdit();

                ImportWizardManager.GotoStep(PageValidationTarif);
                CurrentItem.AssistantTransformationTarif.EtapeTransformationRightType = Visibility.Collapsed;
                CurrentItem.AssistantTransformationTarif.EtapeResultatRightType = Visibility.Visible;
                CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.AfficherResultat(true, MoteurImport());
            }
        }

        /// <summary>
        /// Prise en compte du fichier à 0 octet pour la vérification d'erreurs pour validation
        /// </summary>
        private bool VerifierSiFichierVide(string cheminFichier, out BusinessResult br)
        {
            // Returns true only when the file is zero bytes long and the import type is Produit or
            // Tarif. For a zero-byte file of any other type it returns false with an empty result.
            // FileInfo.Length throws FileNotFoundException when the path does not exist.
            br = new BusinessResult();
            var fi = new FileInfo(cheminFichier);
            if (fi.Length == 0)
            {
                if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Produit)
                {
                    // The lambda ties the error to the source file's Name property, so the
                    // empty-file warning is reported against that field.
                    br.AddError(() => CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name, BusinessErrorKindsGestionCom.ImportArticle.AvertissementFicVide,
                              BusinessErrorResGestionCom.ImportArticle.ImportArticleFichierVide);
                    return true;
                }
                if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Tarif)
                {
                    // Same empty-file error as the product case, tied to the Tarif source Name.
                    br.AddError(() => CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name, BusinessErrorKindsGestionCom.ImportArticle.AvertissementFicVide, BusinessErrorResGestionCom.ImportArticle.ImportArticleFichierVide);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Donnes the liste transformations.
        /// </summary>
        /// <returns><see cref="List{TransformationUI}"/>.</returns>
        private static List<TransformationUI> DonneListeTransformations()
        {
            // Builds seven entries in a fixed order: Copy, Trim, Substring, Case, VPD, Extract,
            // CarriageReturn. Description and Libelle are resource lookups keyed by the
            // "Common.Import.Transformations." prefix followed by each transformation's
            // Description or TypeTransformation.
            var lstTransformations = new List<TransformationUI>();
            TransformationUI transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CopyTransformation().Description), TypeTransformation = new CopyTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CopyTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new TrimTransformation().Description), TypeTransformation = new TrimTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new TrimTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new SubstringTransformation().Description), TypeTransformation = new SubstringTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new SubstringTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CaseTransformation().Description), TypeTransformation = new CaseTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CaseTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new VPDTransformation().Description), TypeTransformation = new VPDTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new VPDTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new ExtractTransformation().Description), TypeTransformation = new ExtractTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new ExtractTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            transformationUI = new TransformationUI { Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CarriageReturnTransformation().Description), TypeTransformation = new CarriageReturnTransformation().TypeTransformation, Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CarriageReturnTransformation().TypeTransformation) };
            lstTransformations.Add(transformationUI);

            return lstTransformations;
        }

        /// <summary>
        /// Product and price imports use the same seven transformations. This wrapper and its Tarif
        /// counterpart both return a new list from DonneListeTransformations.
        /// </summary>
        private static List<TransformationUI> DonneListeTransformationsProduit()
        {
            return DonneListeTransformations();
        }

        private static List<TransformationUI> DonneListeTransformationsTarif()
        {
            return DonneListeTransformations();
        }

        /// <summary>
        /// Obtenir la liste des colonnes en les insérant dans le modèle UI
        /// </summary>
        /// <param name="moteurImport"></param>
        private void ObtenirColonnes(ImportDonneesManager moteurImport)
        {
            // Does nothing without an engine. Otherwise it rebuilds the destination and source
            // column lists of the assistant that matches ChoixImport.
            if (moteurImport != null)
            {
                if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Produit)
                {
                    CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.BeginEdit();
                    // The existing columns are cleared before refilling, so pressing Next again on
                    // ChoixTraitement does not duplicate them.
                    if (CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.ListColonne.Count != 0)
                        CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();

                    // Each destination column defined by the engine becomes a ColonneUI with its
                    // name, length and data type. It is preloaded with the Copy transformations
                    // that AlimenterCopyTransformation finds by matching names.
                    foreach (var colonne in moteurImport.ListColumnDest)
                    {
                        var lstCopyTransformationUI = AlimenterCopyTransformation(colonne, moteurImport);
                        var colonneui = new ColonneUI { Name = colonne.Name, Length = colonne.Length, TypeDeDonnee = colonne.DataType };
                        colonneui.ListTransformation.AddRange(lstCopyTransformationUI);

                        CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierDestination.ListColonne.Add(colonneui);
                    }

                    CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.BeginEdit();
                    if (CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Colonnes.Count != 0)
                        CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Colonnes.Clear();

                    // Source columns carry only their names. They are the choices a destination
                    // column can be mapped to.
                    foreach (var colonne in moteurImport.ListColumnSource)
                    {
                        CurrentEntity.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Colonnes.Add(new ColonneUI { Name = colonne.Name });
                    }
                }
                else if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Tarif)
                {
                    CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.BeginEdit();
                    if (CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.ListColonne.Count != 0)
                    {
                        CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();
                        foreach (var uneColonne in CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.ListColonne)
                        {
                            uneColonne.MappingColonneFichierSource = null;
                        }
                    }

                    // The Tarif destination columns are rebuilt the same way as the product ones,
                    // including the preset Copy transformations.
                    foreach (var colonne in moteurImport.ListColumnDest)
                    {
                        var lstCopyTransformationUI = AlimenterCopyTransformation(colonne, moteurImport);
                        var colonneui = new ColonneUI { Name = colonne.Name, Length = colonne.Length, TypeDeDonnee = colonne.DataType };
                        colonneui.ListTransformation.AddRange(lstCopyTransformationUI);

                        CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierDestination.ListColonne.Add(colonneui);
                    }

                    CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.BeginEdit();
                    if (CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Colonnes.Count != 0)
                        CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Colonnes.Clear();

                    // The Tarif source column names are refilled from the engine, as for products.
                    foreach (var colonne in moteurImport.ListColumnSource)
                    {
                        CurrentEntity.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Colonnes.Add(new ColonneUI { Name = colonne.Name });
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single-selection dialog for the source file. Its default extension and filter
        /// depend on ChoixFichier.
        /// </summary>
        private OpenFileDialog _ouvirFichierSource()
        {
            // Created and setup file dialog.
            var dialog = new OpenFileDialog
            {
                Title = ApplicationResources.Instance.GetString("Common.Import.Transformations.ChoixFichierSource"),
                Multiselect = false
            };

            // For example, emissionCsv (the default set in Manager_FirstExecuted) and
            // emissionTarif both give a csv default with csv/txt filters. A file type not listed
            // here leaves the dialog's default extension and filter unchanged.
            switch (CurrentItem.ChoixFichier)
            {
                case ImportCst.TypeChoixFichier.aideamageXLS:
                    dialog.DefaultExt = "xls";
                    dialog.Filter = "xls files (*.xls)|*.xls|xlsx files (*.xlsx)|*.xlsx";
                    break;
                case ImportCst.TypeChoixFichier.emissionCsv:
                case ImportCst.TypeChoixFichier.emissionTarif:
                    dialog.DefaultExt = "csv";
                    dialog.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt";
                    break;
                case ImportCst.TypeChoixFichier.xml:
                    dialog.DefaultExt = "xml";
                    dialog.Filter = "xml files (*.xml)|*.xml";
                    break;
            }
            return dialog;
        }

        /// <summary>
        /// Emplacement du fichier destination.
        /// </summary>
        /// <returns>The <see cref="SaveFileDialog"/>.</returns>
        private static SaveFileDialog EnregistrerFichierDestination()
        {
            // Created and setup file dialog.
            using (var dialog = new SaveFileDialog())
            {
                // Title and filter come from application resources. DefaultExt "txt" is the
                // extension the dialog appends when the user types a name without one.
                dialog.Title = ApplicationResources.Instance.GetString("Common.Import.Transformations.EnrFichierDestination");
                dialog.DefaultExt = "txt";
                dialog.Filter = ApplicationResources.Instance.GetString("Common.Import.Transformations.FormatFichier");
                return dialog;
            }
        }

        /// <summary>
        /// Chargers the import.
        /// </summary>
        public void ChargerImport()
        {
            // A path is stored only when the user confirms with a non-empty file name. Setting
            // FichierSource.Name is what makes CanNextExecute allow leaving ChoixTraitement.
            // Import types other than Produit and Tarif ignore the selection.
            using (var selectFichierDialog = _ouvirFichierSource())
            {
                if (selectFichierDialog.ShowDialog() == DialogResult.OK && !String.IsNullOrEmpty(selectFichierDialog.FileName))
                {
                    if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Produit)
                    {
                        CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.BeginEdit();
                        CurrentItem.AssistantTransformationProduit.AssistantTransformationFichier.FichierSource.Name = selectFichierDialog.FileName;
                    }
                    else if (CurrentItem.ChoixImport == ImportCst.TypeChoixImport.Tarif)
                    {
                        CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.BeginEdit();
                        CurrentItem.AssistantTransformationTarif.AssistantTransformationFichier.FichierSource.Name = selectFichierDialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Alimentation de l'objet de transformation Copy par défaut
        /// </summary>
        /// <param name="uneColonneDestination"></param>
        /// <param name="moteurImport"></param>
        private static List<TransformationUI> AlimenterCopyTransformation(ColumnDest uneColonneDestination, ImportDonneesManager moteurImport)
        {
            List<TransformationUI> lstTransformations = new List<TransformationUI>();
            TransformationUI transfoUI = null;

            // Default Copy mappings are added only to a destination column that has no
            // transformations yet. A column that already has some gets an empty list back, so its
            // UI shows no preset.
            if (uneColonneDestination.ListeTransformationsAssociees.Count == 0)
            {
                // Names are matched by uppercasing both with the current UI culture and then
                // comparing ordinally. For example, destination "Reference" matches source
                // "REFERENCE". Each matching source column yields one Copy, so two source columns
                // with the same uppercased name give two entries.
                foreach (var columnSource in moteurImport.ListColumnSource.Where(columnSource => String.CompareOrdinal(uneColonneDestination.Name.ToUpper(CultureInfo.CurrentUICulture), columnSource.Name.ToUpper(CultureInfo.CurrentUICulture)) == 0))
                {
                    var transfoCopy = new CopyTransformation
                    {
                        ColonneSource = columnSource,
                        TypeTransformation = "Copy",
                        IdTransformation = 1
                    };

                    // The Copy is also added to the engine's own destination column, not just to
                    // the UI list. This is why the emptiness check above prevents adding it twice.
                    uneColonneDestination.ListeTransformationsAssociees.Add(transfoCopy);

                    transfoUI = new TransformationUI
                    {
                        IdTransformation = 1,
                        TypeTransformation = "Copy",
                        Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations.Copy")
                    };
                    lstTransformations.Add(transfoUI);
                }
            }
            return lstTransformations;
        }
    }
}
