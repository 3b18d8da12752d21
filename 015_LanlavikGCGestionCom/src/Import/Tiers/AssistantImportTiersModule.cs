/*
 * Runs a five-step wizard that imports clients or suppliers, chosen by TypeTiers, either from a
 * CSV file or from an XML list written by an earlier save, and stores them through the import
 * service and the interop proxy. Wizard events carry control. Next from ChoixTraitement builds the
 * ImportDonneesManager held in UnMoteurImport. Correspondance pushes the address and contact
 * column ranges into it and reads the file. ResultatTransformation turns rows into
 * ClientFournisseurUI entities and error rows, and Enregistrement saves them in packets. The annex
 * dictionaries in ImportTiersDonneesAnnexes, DicoClientFournisseurUI and the static RapportErreur
 * are shared between steps and cleared when the user goes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Data;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Import.ApplicationCommand;
using Lanlavik.GC.Common.Import.Lookup;
using Lanlavik.GC.Common.Import.Transformations;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionComTemp.LocaleValues;
using Lanlavik.IO;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    /// <summary>
    /// Implements IAssistantMoteurImport by returning UnMoteurImport, so the commands and lookups
    /// below reach the same engine instance that the wizard steps configure and replace.
    /// </summary>
    public class AssistantImportTiersModule : UIItemModule<AssistantImportTiersUI, AssistantImportTiers.AssistantImportTiersUIView>,
        IAssistantMoteurImport
    {
        #region Gestion du WizardManager

        /// <summary>
        /// Created on first read of ImportWizardManager; the constructor reads it first, so every
        /// handler and GotoStep call works on one shared instance.
        /// </summary>
        private WizardManager _wizardManager;
        /// <summary>
        /// Window closed on Cancel and at the end of Finish; Cancel checks it for null, Finish
        /// calls it directly.
        /// </summary>
        internal IFermetureFenetreModule Fenetre;
        /// <summary>
        /// Maps a tiers Id to the entity to save. It is filled lot by lot by
        /// AlimenterListeEnregistrementParLot, where a duplicate Id keeps its first entity.
        /// EnregistrerClientFournisseur reads it, and it is cleared before each new transformation
        /// result and after each save pass.
        /// </summary>
        private Dictionary<Guid, ClientFournisseurUI> _dicoClientFournisseurUI = new Dictionary<Guid, ClientFournisseurUI>();

        public WizardManager ImportWizardManager
        {
            get
            {
                if (_wizardManager == null)
                {
                    _wizardManager = new WizardManager();
                }
                return _wizardManager;
            }
        }

        public Dictionary<Guid, ClientFournisseurUI> DicoClientFournisseurUI
        {
            get { return _dicoClientFournisseurUI; }
        }

        /// <summary>
        /// Annex reference data keyed by code (families, carriers, VAT situations, titles,
        /// deposits, contacts and more), filled at the ResultatTransformation step and saved before
        /// the tiers that refer to it.
        /// </summary>
        private ImportTiersAnnexes importTiersDonneesAnnexes = new ImportTiersAnnexes();
        /// <summary>
        /// Step identifiers in wizard order. A CSV import walks through each of them, while an XML
        /// import jumps from ChoixTraitement straight to Enregistrement because its entities are
        /// already built.
        /// </summary>
        public static readonly WizardStepId ChoixTraitement = new WizardStepId("ChoixTraitement");
        public static readonly WizardStepId Correspondance = new WizardStepId("Correspondance");
        public static readonly WizardStepId ResultatTransformation = new WizardStepId("ResultatTransformation");
        public static readonly WizardStepId Enregistrement = new WizardStepId("Enregistrement");
        public static readonly WizardStepId CompteRendu = new WizardStepId("CompteRendu");

        public AssistantImportTiersModule()
        {
            // Every step transition and the Finish and Cancel buttons are handled in this class;
            // the handlers switch on ImportWizardManager.CurrentStep.Id to decide what to do.
            ImportWizardManager.NextExecuted += ImportWizardManager_NextExecuted;
            ImportWizardManager.CanNextExecute += ImportWizardManager_CanNextExecute;
            ImportWizardManager.CanFinishExecute += ImportWizardManager_CanFinishExecute;
            ImportWizardManager.AfterPrevious += ImportWizardManager_AfterPrevious;
            ImportWizardManager.CancelExecuted += ImportWizardManager_CancelExecuted;
            ImportWizardManager.FinishExecuted += ImportWizardManager_FinishExecuted;

            // The four lookups that pick the first and last address and contact columns share one
            // initializer, which offers the engine's source columns as choices.
            ColonneUILookupModule.LookupEvents[AssistantImportTiersUIView.AdresseLivraisonPremiereColonneProperty].Initialize += AssistantImportTiersModule_Initialize;
            ColonneUILookupModule.LookupEvents[AssistantImportTiersUIView.AdresseLivraisonDerniereColonneProperty].Initialize += AssistantImportTiersModule_Initialize;
            ColonneUILookupModule.LookupEvents[AssistantImportTiersUIView.ContactDerniereColonneProperty].Initialize += AssistantImportTiersModule_Initialize;
            ColonneUILookupModule.LookupEvents[AssistantImportTiersUIView.ContactPremiereColonneProperty].Initialize += AssistantImportTiersModule_Initialize;

            // Row filtering: PreviewFilter keeps only rows in error while the list is filtered,
            // and the VoirClientSansErreur checkbox turns that filter on or off.
            VoirClientSansErreurProperty.Changed += VoirClientSansErreurProperty_Changed;
            AssistantImportTiersUIView.ListeImportTierUIProperty.PreviewFilter += ListeImportTierUIProperty_PreviewFilter;

            // The wizard always opens on the file and processing choice.
            ImportWizardManager.GotoStep(ChoixTraitement, this);
            AssistantImportTiersUIView.AssistantImportTiersUIViewInstance.SetDefaultValues += AssistantImportTiersUIViewInstance_SetDefaultValues;
            AssistantImportTiersUIView.SeparerNomPrenomProperty.Changed += SeparerNomPrenomProperty_Changed;
            AssistantImportTiersUIView.SeparerTitreProperty.Changed += SeparerTitreProperty_Changed;
            // RapportErreur is static, so building a module replaces the report of any earlier
            // instance; the later steps and Finish append to this one.
            RapportErreur = new ParamMessageRapportErreurUI();
            Manager.Add();
        }

        private void AssistantImportTiersUIViewInstance_SetDefaultValues(
            object sender, EntityInstancePropertySetDefaultValuesEventArgs<AssistantImportTiersUI,
                AssistantImportTiers.AssistantImportTiersUIView> e)
        {
            // Automatic code generation is on for a new wizard entity; loading a saved model can
            // override it through CodificationAutoProperty.
            e.NewEntity.CodificationAuto = true;
        }

        private void SeparerTitreProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs
                <AssistantImportTiersUI, AssistantImportTiers.AssistantImportTiersUIView, bool?> e)
        {
            // Pushes the option to the engine at once; CurrentValue.Value and UnMoteurImport are
            // both dereferenced, so the engine must already exist when the user changes it.
            UnMoteurImport.SeparerTitre = e.CurrentValue.Value;
        }

        private void SeparerNomPrenomProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs
                <AssistantImportTiersUI, AssistantImportTiers.AssistantImportTiersUIView, bool?> e)
        {
            // Same as the title option: the new value reaches the engine immediately rather than
            // waiting for the Correspondance step.
            UnMoteurImport.SeparerNomPrenom = e.CurrentValue.Value;
        }

        /// <summary>
        /// Runs when Finish is clicked at Enregistrement. It merges the report messages, saves the
        /// annex data once more, records the rows still in error by line, writes the error CSV when
        /// there are messages, and then closes the window.
        /// </summary>
        private void ImportWizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // File-level messages from every report are merged into one message, so two reports
            // holding 2 and 3 messages become one report with 5; the list is cleared and the
            // merged message is added back only when it has content.
            var messageWarning = new MessageRapportErreurUI();
            foreach (MessageRapportErreurUI rapport in RapportErreur.ListeMessagesErreurs)
            {
                foreach (string message in rapport.ErreursFichier)
                {
                    messageWarning.ErreursFichier.Add(message);
                }
            }
            RapportErreur.ListeMessagesErreurs.Clear();
            if (messageWarning.ErreursFichier.Any())
            {
                RapportErreur.ListeMessagesErreurs.Add(messageWarning);
            }

            // Annex data is saved again before closing; a failure is shown by CheckBusinessResult
            // but does not stop the rest of Finish.
            CheckBusinessResult(LancerEnregistrementEntitesNecessaire());

            var listeNumeroLigneEnErreur = new MessageRapportErreurUI();
            foreach (ImportTierUIView importTierUI in CurrentItem.ListeImportTierUI)
            {
                if (importTierUI.EstEnErreur.Value)
                {
                    var numeroLigneTrouve = listeNumeroLigneEnErreur.ErreursLigne
                        .TryGetValue(importTierUI.NumLigne.Value, out var value);
                    if (!numeroLigneTrouve)
                    {
                        listeNumeroLigneEnErreur.ErreursLigne.Add(importTierUI.NumLigne.Value,
                            new List<string> { importTierUI.MessageErreur });
                    }
                    else
                    {
                        if (!value.Contains(importTierUI.MessageErreur))
                            value.Add(importTierUI.MessageErreur);
                    }

                }
            }

            if (listeNumeroLigneEnErreur.ErreursLigne.Any())
            {
                RapportErreur.ListeMessagesErreurs.Add(listeNumeroLigneEnErreur);
            }

            // ChargerRapportImportTiers returns the static RapportErreur object itself, so the MAJ
            // status is set on the messages gathered above.
            ParamMessageRapportErreurUI paramCompteRenduErreurs = ChargerRapportImportTiers();
            foreach (MessageRapportErreurUI rapport in paramCompteRenduErreurs.ListeMessagesErreurs)
            {
                rapport.StatutImport = StatutImportEnum.MAJ;
            }

            // The error CSV and report are generated from the source file name only when at least
            // one message exists.
            if (paramCompteRenduErreurs.ListeMessagesErreurs.Any())
            {
                AssistantImportTiersUIRules.GenererFichierCSVTiersEnErreurEtRapportErreur(
                    CurrentItem.AssistantTransformationFichier.FichierSource.Name,
                    paramCompteRenduErreurs.ListeMessagesErreurs);
            }

            // The window closes without asking when no rows remain; otherwise only a Yes to the
            // confirmation closes it, and No or Cancel keep the wizard open.
            if (CurrentItem.ListeImportTierUI.IsNullOrEmpty() ||
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.QuitterResteAIntegrer"),
                    MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
            {
                Fenetre.FermerFenetreCancel(null);
            }
        }

        private void ListeImportTierUIProperty_PreviewFilter(object sender,
            PreviewFilterEventArgs<AssistantImportTiers.ImportTierUIView> e)
        {
            // When the list is filtered, only rows whose error flag is true pass; the flag's Value
            // is read directly on each row.
            e.Accept = e.EntityView.EstEnErreur.Value;
        }

        private void VoirClientSansErreurProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs<ItemOfEntity<AssistantImportTiersUI>, AssistantImportTiersModule, bool> e)
        {
            // An entity being edited or added is validated first. If it is invalid, the checkbox
            // reverts to its old value and the filter stays as it was; otherwise the edit is
            // committed before the filter changes.
            if (e.EntityView.IsEditing || e.EntityView.IsAdding)
            {
                if (!e.EntityView.Validate(CultureInfo.CurrentCulture))
                {
                    e.EntityView.VoirClientSansErreur = e.OldValue;
                    return;
                }

                e.EntityView.EndEdit();
            }

            // Checked turns the filter off so every row shows; unchecked turns the error-only
            // filter back on.
            e.EntityView.CurrentItem.ListeImportTierUI.Filtered = !e.CurrentValue;
        }

        /// <summary>
        /// Runs after the wizard has moved back one step. It corrects where the wizard landed and
        /// clears what the steps being left had produced.
        /// </summary>
        private void ImportWizardManager_AfterPrevious(object sender, EventArgs e)
        {
            // An XML import never visits Correspondance, so landing there on the way back moves on
            // to ChoixTraitement.
            if (ImportWizardManager.CurrentStep.Id == Correspondance && CurrentItem.TypeFichierXML)
            {
                ImportWizardManager.GotoStep(ChoixTraitement, this);
            }

            // Back on the mapping step, the transformation result is reset, committed and
            // refreshed, so the next Next recomputes it from the current mapping.
            if (ImportWizardManager.CurrentStep.Id == Correspondance)
            {
                CurrentItem.AssistantTransformationFichier.RAZResultat();
                CurrentItem.AssistantTransformationFichier.EndEdit();
                CurrentItem.AssistantTransformationFichier.Refresh();
            }

            // Landing on ResultatTransformation clears the annex dictionaries, the contacts, both
            // error lists and the import rows, because the next Next rebuilds them all; the wizard
            // then keeps moving back instead of staying on this step.
            if (ImportWizardManager.CurrentStep.Id == ResultatTransformation)
            {
                ImportTiersDonneesAnnexes.DicoFamilleTiersParCode.Clear();
                ImportTiersDonneesAnnexes.DicoTransporteurParCode.Clear();
                ImportTiersDonneesAnnexes.DicoSituationTVAParCode.Clear();
                ImportTiersDonneesAnnexes.DicoTypeTelParCode.Clear();
                ImportTiersDonneesAnnexes.DicoRepresentantParCode.Clear();
                ImportTiersDonneesAnnexes.DicoTitresParCode.Clear();
                ImportTiersDonneesAnnexes.DicoDepotParCode.Clear();
                ImportTiersDonneesAnnexes.DicoProfilCommercialParCode.Clear();
                ImportTiersDonneesAnnexes.DicoFamilleTiersParCode.Clear();
                importTiersDonneesAnnexes.ListeContactsTiersGC.Clear();
                CurrentItem.AssistantTransformationFichier.ListErreursImport.Clear();
                UnMoteurImport.ListErreursImport.Clear();
                CurrentItem.ListeImportTierUI.Clear();
                CurrentItem.AssistantTransformationFichier.RAZResultat();
                CurrentItem.AssistantTransformationFichier.EndEdit();
                CurrentItem.AssistantTransformationFichier.Refresh();
                // The flag is true once Next has run from ResultatTransformation or
                // Enregistrement, so the user returns to the column mapping; otherwise the user
                // returns to the first step. Resetting it makes a further Back from this point go
                // to ChoixTraitement.
                if (Etape4Precedente)
                {
                    ImportWizardManager.GotoStep(Correspondance, this);
                    Etape4Precedente = false;
                }
                else
                {
                    ImportWizardManager.GotoStep(ChoixTraitement, this);

                }
            }

            // Whatever the step, every remaining row loses its error flag and message without
            // entering edit mode; the next forward pass computes them again.
            foreach (ImportTierUIView importTierUI in CurrentItem.ListeImportTierUI)
            {
                importTierUI.SetValueWithoutEdit(ImportTierUIView.EstEnErreurProperty, false);
                importTierUI.SetValueWithoutEdit(ImportTierUIView.MessageErreurProperty, String.Empty);
            }
        }

        private void ImportWizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Finish is offered only on the save step.
            e.CanExecute = ImportWizardManager.CurrentStep.Id == Enregistrement;
        }

        private void ImportWizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Next on the first step needs a file name that is not null. An empty string still
            // passes here and is then rejected by NextExecuted with AucunFichierSelectionne.
            if (ImportWizardManager.CurrentStep.Id == ChoixTraitement)
            {
                e.CanExecute = CurrentItem.AssistantTransformationFichier.FichierSource.Name != null;
                return;
            }

            // CompteRendu is the last step, so Next is disabled there.
            if (ImportWizardManager.CurrentStep.Id == CompteRendu)
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        #endregion

        private void AssistantImportTiersModule_Initialize(object sender, InitializeLookupModuleEventArgs<ColonneUILookupModuleParam> e)
        {
            // Adds the engine's source columns, converted to UI columns, to the lookup's displayed
            // choices; the engine is read here, so it must have been built by the ChoixTraitement
            // step before a column lookup opens.
            UnMoteurImport = ((IAssistantMoteurImport)this).MoteurImport();
            e.Params.ColonnesAAfficher.AddRange(
                ImportHelper.ConvertirListeColonnesSourceMoteurVersUI(UnMoteurImport.ListColumnSource));
        }

        private void ImportWizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // Cancel closes the window only when a window was attached.
            if (Fenetre != null) Fenetre.FermerFenetreCancel(null);
        }

        #region Transaction

        /// <summary>
        /// Does the work of the current step and then moves the wizard itself with GotoStep. When a
        /// BusinessResult fails, CheckBusinessResult shows it and the method returns or skips the
        /// move, so the wizard stays where it is.
        /// </summary>
        private void ImportWizardManager_NextExecuted(object sender, EventArgs e)
        {
            if (ImportWizardManager.CurrentStep.Id == ChoixTraitement)
            {
                Etape4Precedente = false;
                // With no file name, the user gets AucunFichierSelectionne and stays on the first
                // step.
                if (!string.IsNullOrEmpty(CurrentItem.AssistantTransformationFichier.FichierSource.Name))
                {
                    // CSV path: the engine reads the file's columns. A failed build shows its
                    // errors; an empty source-column list returns silently and leaves the wizard
                    // on this step.
                    if (CurrentItem.TypeFichierCSV)
                    {
                        var result = new BusinessResult();
                        // A new engine replaces the previous one each time Next runs from this
                        // step, so any earlier mapping held by the old engine is dropped.
                        UnMoteurImport = new ImportDonneesManager(
                            CurrentItem.AssistantTransformationFichier.FichierSource.Name,
                            ImportCst.TypeChoixImport.ClientFournisseur,
                            true, result);
                        if(!CheckBusinessResult(result)) return;

                        if (!UnMoteurImport.ListColumnSource.Any()) return;
                        // The step changes first; then the destination and source columns and the
                        // transformation choices are loaded into the entity for the mapping
                        // screen.
                        ImportWizardManager.GotoStep(Correspondance, this);
                        UnMoteurImport.TypeImport = ImportCst.TypeChoixImport.ClientFournisseur;
                        ObtenirColonnes(UnMoteurImport);
                        // DonneListeTransformations builds eight entries; when the
                        // possible-transformation list does not already hold exactly that many,
                        // all eight are appended to it.
                        if (DonneListeTransformations().Count !=
                            CurrentItem.AssistantTransformationFichier.ListTransformationPossible.Count)
                        {
                            foreach (TransformationUI transfo in DonneListeTransformations())
                            {
                                CurrentItem.AssistantTransformationFichier.ListTransformationPossible.AddEntity(transfo);
                            }
                        }
                        // Destination columns are shown grouped by GroupeInformation; clearing
                        // first keeps a single grouping after a repeated pass.
                        CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.GroupDescriptions.Clear();
                        CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.GroupDescriptions
                            .Add(new PropertyGroupDescription(CommonCst.ImportTiers.GroupeInformation));
                        CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.Refresh();

                    }
                    else
                    {
                        // XML path: the wizard jumps straight to Enregistrement, and the entities
                        // come from the serialized list without any mapping or transformation.
                        var result = new BusinessResult();
                        ImportWizardManager.GotoStep(Enregistrement, this);
                        UnMoteurImport = new ImportDonneesManager(
                            CurrentItem.AssistantTransformationFichier.FichierSource.Name,
                            ImportCst.TypeChoixImport.ClientFournisseur,
                            true, result);
                        if (!CheckBusinessResult(result)) return;

                        UnMoteurImport.TypeImport = ImportCst.TypeChoixImport.ClientFournisseur;
                        DeserialiserListeClients();
                    }
                }
                else
                {
                    var result = new BusinessResult();
                    result.AddError(BusinessErrorKindsGestionCom.ImportTiers.AucunFichierSelectionne,
                        BusinessErrorResGestionCom.ImportTiers.AucunFichierSelectionne);
                    CheckBusinessResult(result);
                    return;
                }
            }
            else if (ImportWizardManager.CurrentStep.Id == Correspondance)
            {
                // Mapping step: the address and contact column ranges are checked first and then
                // copied into the engine, which uses them while reading the file.
                Etape4Precedente = false;
                BusinessResult resultCorrespondance =
                    ImportTiersUIRules.CorrespondancesAdressesEtContact(CurrentItem);
                if (CheckBusinessResult(resultCorrespondance))
                {
                    UnMoteurImport.NombreColonneAdresse = CurrentItem.AdresseLivraisonNombreColonne;
                    UnMoteurImport.NombreColonneContact = CurrentItem.ContactNombreColonne;
                    UnMoteurImport.PremierContactColonne = CurrentItem.ContactPremiereColonne;
                    UnMoteurImport.DernierContactColonne = CurrentItem.ContactDerniereColonne;
                    UnMoteurImport.DerniereAdresse = CurrentItem.AdresseLivraisonDerniereColonne;
                    UnMoteurImport.PremiereAdresse = CurrentItem.AdresseLivraisonPremiereColonne;
                    // Pending edits on the destination columns are committed so that the engine
                    // reads the final mapping.
                    FichierDestinationFinEdition();
                    // The source is read using the application path. On success the wizard moves
                    // on and displays the result the engine produced.
                    if (CheckBusinessResult(FichierSourceCSV.LireContenuFichierSource(
                        ((ApplicationBase)Progiciel.Windows.Application.Current).ApplicationPath, UnMoteurImport)))
                    {
                        ImportWizardManager.GotoStep(ResultatTransformation, this);
                        CurrentItem.AssistantTransformationFichier.AfficherResultat(true, UnMoteurImport);
                    }
                }
            }
            else if (ImportWizardManager.CurrentStep.Id == ResultatTransformation)
            {
                // Transformation step. The flag is set before any check, so a later Back returns
                // to the mapping even if this step fails part way.
                Etape4Precedente = true;
                var resultFinal = new BusinessResult();
                var listeClientFournisseur = new List<ClientFournisseurUI>();
                CurrentItem.ListeImportTierUI.Filtered = true;
                // Code dictionaries are emptied before AlimentationImportTiersDonneesAnnexes
                // refills them for the current tiers type and viticulture setting.
                ViderDictionnaire();
                ImportTiersDonneesAnnexes.TypeTiers = TypeTiers;
                ImportTiersDonneesAnnexes.EstLogicielViticole = UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole;

                BusinessResult resultDonneesAnnexes =
                    ImportTiersUIRules.AlimentationImportTiersDonneesAnnexes(ImportTiersDonneesAnnexes, this,
                                                                             TypeTiers);

                if(!CheckBusinessResult(resultDonneesAnnexes)) return;
                // Deep copy of the annex data taken before the file's tiers are transformed;
                // RechercherConflitsCodesEtAssocierAuxClients later compares this snapshot with
                // the live dictionaries.
                ImportTiersDonneesAnnexesPreexistantes = new ImportTiersAnnexes();
                CloneableManager.DeepCopy(ImportTiersDonneesAnnexes, ImportTiersDonneesAnnexesPreexistantes);

                // First names are loaded into the annex data before the transformation, which
                // receives that same annex data.
                AlimenterListePrenom();

                // A file that cannot be opened surfaces as IOException and becomes
                // FichierEnCoursUtilisation; the entity list then stays empty and the step stops
                // at the check below.
                try
                {
                    listeClientFournisseur.AddRange(
                        ImportTiersUIRules.TransformerFichierCsvEnClientFournisseur(
                            ((ApplicationBase)Progiciel.Windows.Application.Current).ApplicationPath, UnMoteurImport, this,
                            importTiersDonneesAnnexes, TypeTiers));
                }
                catch (IOException)
                {
                    resultFinal.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation,
                       BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
                }

                // A failed tax query merges into resultFinal and stops the step before any row is
                // built.
                BusinessResult<IEnumerable<Taxe>> result =
                    InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.TPV, TypeTaxeEnum.Client);
                resultFinal.Merge(result);

                if (CheckBusinessResult(resultFinal))
                {

                    BusinessResult<ParamGenTiers> resultParamGen =
                        InstanceFor<ParamGenTiersUIService>().DonnerElement();
                    resultFinal.Merge(resultParamGen);
                    if (CheckBusinessResult(resultFinal))
                    {
                        // Annex data is written by SauverDonneesDelphi, and the payment-delay list
                        // is then invalidated so that ControlerClientFournisseur reads codes that
                        // include any just saved.
                        resultFinal.Merge(ImportTiersUIRules.SauverDonneesDelphi(importTiersDonneesAnnexes));
                        InstanceFor<DelaiReglementUIService>().InvaliderListe();
                        if (CheckBusinessResult(resultFinal))
                        {
                            if (resultParamGen.Value != null)
                            {
                                if (CheckBusinessResult(result))
                                {
                                    // Rows are numbered from 1 in list order, and the number is
                                    // matched against the Id of the engine's errors in
                                    // AjouterErreur. For example, the third entity gets NumLigne 3
                                    // and collects the errors whose Id is 3.
                                    int compteurLigne = 0;
                                    // Earlier rows and dictionary entries are dropped so that a
                                    // repeated Next does not duplicate them.
                                    CurrentItem.ListeImportTierUI.Clear();
                                    DicoClientFournisseurUI.Clear();

                                    AssistantImportTiersUIRules.RechercherConflitsCodesEtAssocierAuxClients(
                                        listeClientFournisseur, ImportTiersDonneesAnnexesPreexistantes,
                                        ImportTiersDonneesAnnexes);
                                    var importTierUIList = new List<ImportTierUI>();
                                    foreach (ClientFournisseurUI clientFournisseur in listeClientFournisseur)
                                    {
                                        compteurLigne++;

                                        var importTiersUI = new ImportTierUI
                                        {
                                            NumLigne = compteurLigne,
                                            TiersId = clientFournisseur.Id,
                                            TiersCode = clientFournisseur.Code
                                        };

                                        AjouterErreur(resultParamGen.Value, clientFournisseur, importTiersUI, compteurLigne);

                                        // A row is flagged in error only when AjouterErreur
                                        // produced a non-empty message.
                                        if (!String.IsNullOrEmpty(importTiersUI.MessageErreur))
                                        {
                                            importTiersUI.EstEnErreur = true;
                                        }

                                        importTierUIList.Add(importTiersUI);
                                    }

                                    // All rows are added in one call without moving the current
                                    // item, and then the error-only filter is applied and
                                    // refreshed.
                                    CurrentItem.ListeImportTierUI.AddRangeEntityWithoutMove(importTierUIList);
                                    CurrentItem.ListeImportTierUI.Filtered = true;
                                    CurrentItem.ListeImportTierUI.Refresh();

                                    // Entities go into DicoClientFournisseurUI in lots before the
                                    // wizard reaches the save step, where
                                    // EnregistrerClientFournisseur reads them.
                                    AlimenterListeEnregistrementParLot(listeClientFournisseur);

                                    ImportWizardManager.GotoStep(Enregistrement, this);
                                }
                            }
                        }
                    }
                }
            }
            else if (ImportWizardManager.CurrentStep.Id == Enregistrement)
            {
                // Save step: Next saves the entities left in DicoClientFournisseurUI; failures are
                // shown, and the wizard does not move.
                Etape4Precedente = true;
                CheckBusinessResult(EnregistrerClientFournisseur());
            }
        }

        /// <summary>
        /// Alimente la liste d'enregistrement par lots de 1500 en compactant le large object heap de .Net après chaque lot.
        /// </summary>
        private void AlimenterListeEnregistrementParLot(List<ClientFournisseurUI> listeClientFournisseur)
        {
            // The && test binds before ||, so a lot is flushed at each index that is a non-zero
            // multiple of 1500 and at the last index. For 3200 entities, flushes happen at i=1500
            // (1501 entities), i=3000 (1500) and i=3199 (199). A single entity is flushed at i=0,
            // and an empty list flushes nothing.
            var limiteLot = 1500;
            var listeLot = new List<ClientFournisseurUI>();
            for (int i = 0; i < listeClientFournisseur.Count; i++)
            {
                listeLot.Add(listeClientFournisseur[i]);

                if (i != 0 && i % limiteLot == 0 || i == listeClientFournisseur.Count - 1)
                {
                    // Each lot passes through the view list only to collect each view's
                    // UpdatingEntity by Id, and the list is emptied again afterwards so it never
                    // holds more than one lot. An Id already present keeps its first entity.
                    CurrentItem.ListeClientFournisseurUI.AddRangeEntityWithoutMove(listeLot);
                    foreach (ClientFournisseurUIView viewModele in CurrentItem.ListeClientFournisseurUI)
                    {
                        if (!DicoClientFournisseurUI.ContainsKey(viewModele.Id))
                        {
                            DicoClientFournisseurUI.Add(viewModele.Id, viewModele.UpdatingEntity);
                        }
                    }
                    CurrentItem.ListeClientFournisseurUI.Clear();
                    CurrentItem.ListeClientFournisseurUI.Refresh();
                    // When the module validates, its edit is committed and reopened and
                    // MiseEnEdition flips; when it does not, the current edit stays open.
                    if (Validate(CultureInfo.CurrentUICulture))
                    {
                        EndEdit();
                        BeginEdit();
                        MiseEnEdition = !MiseEnEdition;
                    }
                    listeLot.Clear();
                    // Requests a one-time compaction of the large object heap for the next full
                    // collection, then forces that collection and waits for finalizers before the
                    // next lot is built.
                    GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
            }
        }

        private void AjouterErreur(ParamGenTiers paramGenTiers, ClientFournisseurUI clientFournisseur, ImportTierUI importTiersUI, int compteurLigne)
        {
            importTiersUI.MessageErreur = string.Join(Environment.NewLine, UnMoteurImport.ListErreursImport
                .Where(erreur => erreur.Id == compteurLigne).Select(erreur => erreur.LibelleErreur));

            if (!String.IsNullOrEmpty(importTiersUI.MessageErreur))
            {
                // The separator is added only after engine errors; concatenating a null
                // ErreurImport leaves the string as it was.
                importTiersUI.MessageErreur += Environment.NewLine;
            }
            importTiersUI.MessageErreur += clientFournisseur.ErreurImport;

            ControlerClientFournisseur(paramGenTiers, importTiersUI, clientFournisseur);
            if (!String.IsNullOrEmpty(importTiersUI.MessageErreur))
            {
                // The header is formatted with the line number and sits on its own line above the
                // collected messages.
                string sav = importTiersUI.MessageErreur;
                importTiersUI.MessageErreur = ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.LigneDuFichier", compteurLigne);
                importTiersUI.MessageErreur += Environment.NewLine + sav;
            }
        }

        private void FichierDestinationFinEdition()
        {
            // The edit is ended only when one is open.
            if (CurrentItem.AssistantTransformationFichier.FichierDestination.IsEditing)
            {
                CurrentItem.AssistantTransformationFichier.FichierDestination.EndEdit();
            }
        }

        /// <summary>
        /// Runs ClientFournisseurUIRules.Controler with the general tiers parameters, the known
        /// payment-delay codes and the country list, and appends each violation message to the row.
        /// </summary>
        private void ControlerClientFournisseur(ParamGenTiers paramGenTiers, ImportTierUI importTiersUI,
           ClientFournisseurUI clientFournisseur)
        {
            var listeDelaiReglement = new List<string>();

            // Payment-delay codes are fetched only when the entity has billing information;
            // otherwise, or when the query fails, an empty code list is passed.
            if (clientFournisseur.InformationsFacturation != null)
            {
                BusinessResult<IEnumerable<DelaiReglement>> resultDelaiReglements =
                    InstanceFor<DelaiReglementUIService>().DonnerListe();
                if (resultDelaiReglements.IsSuccess)
                {
                    foreach (DelaiReglement delaiReglement in resultDelaiReglements.Value)
                    {
                        listeDelaiReglement.Add(delaiReglement.Code);
                    }
                }
            }
            BusinessResult<IEnumerable<Pays>> listeDesPays =
                InstanceFor<PaysUIService>().DonnerListe();

            // When the country list can't be read, its error is shown and the entity is not
            // checked at all, so no violation is added for it.
            if (CheckBusinessResult(listeDesPays) && listeDesPays.Value != null)
            {
                BusinessResult resultClientFournisseurControle =
                    ClientFournisseurUIRules.Controler(clientFournisseur, paramGenTiers, listeDelaiReglement,
                                                       listeDesPays.Value);
                if (!resultClientFournisseurControle.IsSuccess)
                {
                    // Violations go one per line after any message already on the row.
                    if (!String.IsNullOrEmpty(importTiersUI.MessageErreur))
                    {
                        importTiersUI.MessageErreur += Environment.NewLine;
                    }

                    importTiersUI.MessageErreur += string.Join(Environment.NewLine,
                        resultClientFournisseurControle.AllViolations().Select(erreur => erreur.Message));
                }
            }
        }

        /// <summary>
        /// Reads first names from an INI file whose path is the application path with every
        /// occurrence of "Client" removed (String.Replace replaces all occurrences), followed by
        /// the MOVINWIN file name. Each key of the ListePrenom section is appended to
        /// ImportTiersDonneesAnnexes.ListePrenom.
        /// </summary>
        private void AlimenterListePrenom()
        {
            IniDocument iniDoc =
                new IniDocument(((ApplicationBase)Progiciel.Windows.Application.Current).ApplicationPath.Replace("Client", "") +
                                CommonCst.ImportTiers.MOVINWIN);
            IniSection prenoms = iniDoc.Sections[CommonCst.ImportTiers.ListePrenom];
            ImportTiersDonneesAnnexes.ListePrenom.AddRange(prenoms.GetKeys());
        }

        /// <summary>
        /// Clears the code dictionaries before AlimentationImportTiersDonneesAnnexes refills them;
        /// the carriers and contacts are left as they are here, and AfterPrevious clears them when
        /// the user goes back to the result step.
        /// </summary>
        private void ViderDictionnaire()
        {
            importTiersDonneesAnnexes.DicoDepotParCode.Clear();
            ImportTiersDonneesAnnexes.DicoFamilleTiersParCode.Clear();
            ImportTiersDonneesAnnexes.DicoRepresentantParCode.Clear();
            ImportTiersDonneesAnnexes.DicoSituationTVAParCode.Clear();
            ImportTiersDonneesAnnexes.DicoTitresParCode.Clear();
            ImportTiersDonneesAnnexes.DicoTypeTelParCode.Clear();
            ImportTiersDonneesAnnexes.DicoProfilCommercialParCode.Clear();
            ImportTiersDonneesAnnexes.DicoMoyenContactParCode.Clear();
            ImportTiersDonneesAnnexes.DicoZoneLibreClientParCode.Clear();
            ImportTiersDonneesAnnexes.DicoZoneLibreFournParCode.Clear();
            ImportTiersDonneesAnnexes.DicoTaxesParCode.Clear();
            ImportTiersDonneesAnnexes.DicoFoiresParCode.Clear();
        }

        /// <summary>
        /// XML path: reads a List&lt;ClientFournisseurUI&gt; from the engine's file path, then
        /// builds one clean row per entity and feeds the entities into the save dictionary in lots.
        /// </summary>
        private void DeserialiserListeClients()
        {
            var cheminFichier = UnMoteurImport.CheminFichier;
            List<ClientFournisseurUI> listeClientFournisseur = null;

            var soapFormatter =
                new DataContractSerializer(typeof(List<ClientFournisseurUI>));
            var resultLecture = new BusinessResult();
            // A file that can't be opened becomes FichierEnCoursUtilisation, and unreadable XML
            // becomes ErreurLectureFichier with the serializer's message; either error is shown
            // and nothing is loaded.
            try
            {
                using (var fs = new FileStream(cheminFichier, FileMode.Open))
                {
                    listeClientFournisseur = (List<ClientFournisseurUI>)soapFormatter.ReadObject(fs);
                }
            }
            catch (IOException)
            {
                resultLecture.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation,
                    BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
            }
            catch (SerializationException ex)
            {
                resultLecture.AddError(BusinessErrorKindsCommon.ErreursImport.ErreurLectureFichier, ex.Message);
            }

            if (!CheckBusinessResult(resultLecture))
                return;

            InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.TPV, TypeTaxeEnum.Client);
            var importTiersUIList = new List<ImportTierUI>();
            foreach (ClientFournisseurUI clientFournisseur in listeClientFournisseur)
            {
                // Rows start as not integrated and not in error, and they get no NumLigne.
                importTiersUIList.Add(new ImportTierUI
                {
                    TiersId = clientFournisseur.Id,
                    TiersCode = clientFournisseur.Code,
                    EstIntegre = false,
                    MessageErreur = string.Empty,
                    EstEnErreur = false
                });
            }

            CurrentItem.ListeImportTierUI.AddRangeEntityWithoutMove(importTiersUIList);
            CurrentItem.ListeImportTierUI.Filtered = true;
            CurrentItem.ListeImportTierUI.Refresh();

            AlimenterListeEnregistrementParLot(listeClientFournisseur);
        }

        /// <summary>
        /// Writes the entities about to be saved as XML into the source file's folder. The file
        /// name is built from the dossier code and the current date and time, with '/' turned into
        /// '_' and ':' into a space because the date is formatted by the current culture. The
        /// serializer and type are the same ones DeserialiserListeClients reads back.
        /// </summary>
        private void SerialiserClientFournisseur(List<ClientFournisseurUI> listeClientFournisseur)
        {
            string cheminSerialisationFichiers = Path.GetDirectoryName(UnMoteurImport.CheminFichier) + @"\" +
                                 UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier + @"_listeClientFournisseur " +
                                 DateTime.Now.ToString().Replace('/', '_').Replace(':', ' ') +
                                 @".xml";

            // An existing file with the same name is deleted so that Append mode starts from an
            // empty file.
            if (File.Exists(cheminSerialisationFichiers))
            {
                File.Delete(cheminSerialisationFichiers);
            }

            var formatter =
                new DataContractSerializer(typeof(List<ClientFournisseurUI>));
            using (var fs = new FileStream(cheminSerialisationFichiers, FileMode.Append))
            {
                formatter.WriteObject(fs, listeClientFournisseur);
                fs.Position = 0;
            }
        }
        /// <summary>
        /// Saves the entities held in DicoClientFournisseurUI. Entities whose row is in error are
        /// held back; the others are archived to XML, converted to ClientSaisie or
        /// FournisseurSaisie, saved in packets and then sent to interop. Afterwards the lists hold
        /// only the entities still in error, so another Next retries just those.
        /// </summary>
        private BusinessResult EnregistrerClientFournisseur()
        {
            var resultFinal = new BusinessResult();
            var listeClientFournisseurEnregistre = new List<ClientFournisseurUI>();
            var listeClientFournisseurEnErreur = new List<ClientFournisseurUI>();

            // An entity is held back when its row is flagged in error; an entity with no matching
            // row is saved.
            foreach (KeyValuePair<Guid, ClientFournisseurUI> pair in DicoClientFournisseurUI)
            {
                ImportTierUI importTiersUI =
                    CurrentItem.UpdatingEntity.ListeImportTierUI.FirstOrDefault(
                        x => Equals(x.TiersId, pair.Key));
                if (importTiersUI != null && importTiersUI.EstEnErreur == true)
                {
                    listeClientFournisseurEnErreur.Add(pair.Value);
                }
                else
                {
                    listeClientFournisseurEnregistre.Add(pair.Value);
                }
            }

            // Enregistrement dans un fichier xml tous les clients fournisseurs
            SerialiserClientFournisseur(listeClientFournisseurEnregistre);

            var listeIdClientFournisseurEnErreur = new List<Guid>();
            var listeClientEnErreur = new List<BusinessResult<ClientSaisie>>();
            var listeFournisseurEnErreur = new List<BusinessResult<FournisseurSaisie>>();
            var listeClient = new List<ClientSaisie>();
            var listeFournisseur = new List<FournisseurSaisie>();
            TransformerListeClientFournisseurVersListeClientOuListeFournisseur(listeClient, listeFournisseur,
                listeClientFournisseurEnregistre);
            // Annex data is saved before the tiers that refer to it; on failure no tiers is saved
            // and the failing result is returned.
            resultFinal.Merge(LancerEnregistrementEntitesNecessaire());
            if (!resultFinal.IsSuccess) return resultFinal;
            if (TypeTiers == TypeTiersEnum.Client)
            {
                // Both packet savers fill listeIdClientFournisseurEnErreur with the Ids the import
                // service did not save, and the interop save then skips those Ids.
                SauverClientParPaquet(listeIdClientFournisseurEnErreur, listeClient, listeClientEnErreur);
            }
            else
            {
                SauverFournisseurParPaquet(listeIdClientFournisseurEnErreur, listeFournisseur,
                    listeFournisseurEnErreur);
            }

            SauverDonneesInteropClientFournisseur(listeClientFournisseurEnregistre, listeIdClientFournisseurEnErreur);

            // Rows that were in error before this save are kept; every other row and the
            // dictionary are then cleared.
            var importTierUIListFinal = new List<ImportTierUI>();
            importTierUIListFinal.AddRange(CurrentItem.ListeImportTierUI
                .Where(clientFournisseurPrecedent => clientFournisseurPrecedent.EstEnErreur.HasValue && clientFournisseurPrecedent.EstEnErreur.Value)
                .Select(clientFournisseurPrecedent => clientFournisseurPrecedent.UpdatingEntity));
            CurrentItem.ListeImportTierUI.Clear();
            DicoClientFournisseurUI.Clear();

            BusinessResult<IEnumerable<Taxe>> result =
                InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.TPV, TypeTaxeEnum.Client);
            resultFinal.Merge(result);
            if (!resultFinal.IsSuccess) return resultFinal;

            // Builds rows for the entities the service rejected; this call also appends their
            // rebuilt entities to listeClientFournisseurEnErreur.
            List<ImportTierUI> listeClientsFournisseurEnErreur =
                RecupererClientFournisseurEnErreur(listeFournisseurEnErreur, listeClientEnErreur,
                    listeClientFournisseurEnErreur);

            CurrentItem.ListeImportTierUI.AddRangeEntityWithoutMove(listeClientsFournisseurEnErreur);
            CurrentItem.ListeImportTierUI.AddRangeEntityWithoutMove(importTierUIListFinal);
            CurrentItem.ListeImportTierUI.Filtered = true;
            CurrentItem.ListeImportTierUI.Refresh();

            // The dictionary is refilled only with the held-back and rejected entities.
            AlimenterListeEnregistrementParLot(listeClientFournisseurEnErreur);
            return resultFinal;
        }
        #endregion

        /// <summary>
        /// Flips after every lot that validates and is committed in
        /// AlimenterListeEnregistrementParLot; it is declared with ViewPropertyOptions.SaveValue.
        /// </summary>
        public bool MiseEnEdition
        {
            get { return GetValue(MiseEnEditionProperty); }
            set { SetValue(MiseEnEditionProperty, value); }
        }

        public static readonly ViewValueProperty<AssistantImportTiersModule, bool> MiseEnEditionProperty =
            new ViewValueProperty<AssistantImportTiersModule, bool>(
                "MiseEnEdition", ViewPropertyOptions.SaveValue);

        /// <summary>
        /// Prépare les paquets de clients à sauvegarder, les sauvegarde par paquets de 50 et les place
        /// dans les listes correspondantes.
        /// </summary>
        private void SauverClientParPaquet(List<Guid> listeIdClientFournisseur, List<ClientSaisie> listeClient,
            List<BusinessResult<ClientSaisie>> listeClientEnErreur)
        {
            // sousCompteur counts the clients added to the packet after its first one, so a packet
            // is sent once it holds 50 clients or when the last client is reached. For 120 clients
            // the service receives 50, 50 and then 20.
            const int taillePaquet = 50;
            // The progress dialog is determinate over the number of clients and advances by the
            // size of each packet sent.
            var wait = new Wait();
            int nombreClientsEnEchec = 0;

            try
            {
                Wait.ShowWaitStatus();
                string sMessage = ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.SauvegardeSQLEnCours");
                wait.Start(WaitDialogMode.Determinate, WaitOptions.NeverDelayShow,
                     listeClient.Count, sMessage, sMessage);

                int sousCompteur = 0;
                int compteurex = 0;

                var listeClientParPaquet = new List<ClientSaisie>();
                for (var i = 0; i < listeClient.Count; i++)
                {
                    listeClientParPaquet.Add(listeClient[i]);
                    if (sousCompteur < taillePaquet - 1 && i < listeClient.Count - 1)
                        sousCompteur++;
                    else
                    {
                        Wait.ShowWaitStatus();
                        // The status line shows the clients handled so far, the total, and the
                        // rejections collected so far.
                        wait.Status =
                            ApplicationResources.Instance.GetString(
                                "GestionCom.Import.Tiers.AssistantImportTiersForm.SauvegardeSQLEnCoursIncrement",
                                compteurex, listeClient.Count, listeClientEnErreur.Count);

                        // Each packet is sent together with the contact list held in the annex
                        // data; the list of per-client results in the reply is added to
                        // listeClientEnErreur.
                        BusinessResult<List<BusinessResult<ClientSaisie>>> resultSauvegarde =
                            ServiceProviderHelper<IImportTiersService>.Instance.SauverListeClientAvecContacts(
                                listeClientParPaquet,
                                importTiersDonneesAnnexes.ListeContactsTiersGC);
                        // When the service call fails as a whole, the packet's clients are not
                        // counted as saved and are excluded from the interop save.
                        if (CheckBusinessResult(resultSauvegarde))
                            listeClientEnErreur.AddRange(resultSauvegarde.Value);
                        else
                        {
                            listeIdClientFournisseur.AddRange(listeClientParPaquet.Select(client => client.Id));
                            nombreClientsEnEchec += listeClientParPaquet.Count;
                        }

                        compteurex += listeClientParPaquet.Count;
                        wait.Progress(listeClientParPaquet.Count);

                        listeClientParPaquet.Clear();
                        sousCompteur = 0;
                    }
                };
            }
            finally
            {
                wait.Stop();
            }

            // After the last packet, the Ids of rejected clients join those of the failed packets.
            if (!listeClientEnErreur.IsEmpty())
                listeIdClientFournisseur.AddRange(listeClientEnErreur.Select(client => client.Value.Id));

            // Saved count = clients − rejections − clients of failed packets. For example, 120
            // clients with one failed packet of 50 and 3 rejections add 67. The total keeps
            // growing across passes and updates TitreEnregistrement.
            NombreTiersEnregistres = NombreTiersEnregistres + (listeClient.Count - listeClientEnErreur.Count - nombreClientsEnEchec);
        }

        /// <summary>
        /// Pareil que pour le Client.
        /// </summary>
        private void SauverFournisseurParPaquet(List<Guid> listeIdClientFournisseur, List<FournisseurSaisie> listeFournisseur,
            List<BusinessResult<FournisseurSaisie>> listeFournisseurEnErreur)
        {
            // Uses the same packets of 50 as clients, but the progress dialog appears only for at
            // least 50 suppliers and advances by one supplier at a time.
            const int taillePaquet = 50;
            int nombreFournisseursEnEchec = 0;
            try
            {
                // Below 50 suppliers no dialog is started, and the finally block repeats the same
                // test so that it stops only a dialog that was started.
                if (taillePaquet <= listeFournisseur.Count)
                {
                    string sMessage = ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.AssistantImportTiersForm.SauvegardeEnCours");
                    Wait.DefaultWaitService.Start(WaitDialogMode.Determinate, WaitOptions.NeverDelayShow,
                        listeFournisseur.Count, sMessage, sMessage);
                }

                int sousCompteur = 0;

                var listeFournisseurParPaquet = new List<FournisseurSaisie>();
                for (var i = 0; i < listeFournisseur.Count; i++)
                {
                    listeFournisseurParPaquet.Add(listeFournisseur[i]);
                    if (sousCompteur < taillePaquet - 1 && i < listeFournisseur.Count - 1)
                        sousCompteur++;
                    else
                    {
                        BusinessResult<List<BusinessResult<FournisseurSaisie>>> resultSauvegarde =
                            ServiceProviderHelper<IImportTiersService>.Instance.SauverListeFournisseurAvecContacts(
                                listeFournisseurParPaquet,
                                importTiersDonneesAnnexes.ListeContactsTiersGC);
                        if (CheckBusinessResult(resultSauvegarde))
                            listeFournisseurEnErreur.AddRange(resultSauvegarde.Value);
                        else
                        {
                            listeIdClientFournisseur.AddRange(listeFournisseurParPaquet.Select(fournisseur => fournisseur.Id));
                            nombreFournisseursEnEchec += listeFournisseurParPaquet.Count;
                        }
                        listeFournisseurParPaquet.Clear();
                        sousCompteur = 0;
                    }

                    if (taillePaquet <= listeFournisseur.Count)
                    {
                        Wait.DefaultWaitService.ProgressOne();
                    }
                }
            }
            finally
            {
                if (taillePaquet <= listeFournisseur.Count)
                {
                    Wait.DefaultWaitService.Stop();
                    Wait.DisableWaitStatus();
                }
            }

            if (!listeFournisseurEnErreur.IsEmpty())
                listeIdClientFournisseur.AddRange(listeFournisseurEnErreur.Select(four => four.Value.Id));

            // For example, 70 suppliers sent as 50 and 20, with 2 rejections and no failed packet,
            // add 68.
            NombreTiersEnregistres = NombreTiersEnregistres + (listeFournisseur.Count - listeFournisseurEnErreur.Count - nombreFournisseursEnEchec);
        }

        /// <summary>
        /// Sends each entity the service saved to the interop proxy. The client or supplier call is
        /// chosen by TypeTiers, and the Id passed is the natural person's or the company's,
        /// according to TypeDenomination.
        /// </summary>
        private void SauverDonneesInteropClientFournisseur(List<ClientFournisseurUI> listeClientFournisseur,
             List<Guid> listeIdClientFournisseurNonSauvesEnSQLServer)
        {
            Requires.NotNull(listeClientFournisseur, "listeClientFournisseur");
            Requires.NotNull(listeIdClientFournisseurNonSauvesEnSQLServer, "listeIdClientFournisseurNonSauvesEnSQLServer");

            // The filter is deferred: Count() evaluates it once and the foreach evaluates it
            // again, each time with a linear Contains on the excluded Ids.
            IEnumerable<ClientFournisseurUI> clientFournisseurUI = listeClientFournisseur.Where(c => !listeIdClientFournisseurNonSauvesEnSQLServer.Contains(c.Id));

            var wait = new Wait();
            string sMessage =
                ApplicationResources.Instance.GetString(
                    "GestionCom.Import.Tiers.AssistantImportTiersForm.SauvegardeParadoxEnCours");

            int maximum = clientFournisseurUI.Count();
            // The dialog maximum is one more than the number of entities sent.
            wait.Start(WaitDialogMode.Determinate, WaitOptions.NeverDelayShow,
                  maximum + 1, sMessage, null);
            int compteurex = 1;
            try
            {
                foreach (ClientFournisseurUI cf in clientFournisseurUI)
                {
                    Wait.ShowWaitStatus();
                    wait.Status = ApplicationResources.Instance.GetString(
                         "GestionCom.Import.Tiers.AssistantImportTiersForm.SauvegardeParadoxEnCoursIncrement",
                          cf.Code,
                          cf.Nom,
                          cf.Prenom);

                    // The Id passed belongs to the underlying person or company, not to the
                    // ClientFournisseurUI.
                    if (TypeTiers == TypeTiersEnum.Client)
                    {
                        if (cf.TypeDenomination == TypeDenomination.PersonnePhysique)
                        {
                            TiersInteropServiceProxy.Instance.SauverClient(cf.PersonnePhysique.Id);
                        }
                        else
                        {
                            TiersInteropServiceProxy.Instance.SauverClient(cf.ClientFournisseurEntrepriseUI.Entreprise.Id);
                        }
                    }
                    else
                    {
                        if (cf.TypeDenomination == TypeDenomination.PersonnePhysique)
                        {
                            TiersInteropServiceProxy.Instance.SauverFournisseur(cf.PersonnePhysique.Id);
                        }
                        else
                        {
                            TiersInteropServiceProxy.Instance.SauverFournisseur(
                                cf.ClientFournisseurEntrepriseUI.Entreprise.Id);
                        }
                    }

                    wait.ProgressOne();
                    compteurex += 1;
                }
            }
            finally
            {
                wait.Stop();
            }
        }

        /// <summary>
        /// Turns the service's rejected results back into ClientFournisseurUI entities, using the
        /// client TPV taxes, and into error rows; only the list matching TypeTiers is read. Each
        /// rebuilt entity is appended to listeClientFournisseurExistantEnErreur, which the caller
        /// feeds back into the save dictionary.
        /// </summary>
        private List<ImportTierUI> RecupererClientFournisseurEnErreur(
            List<BusinessResult<FournisseurSaisie>> listeFournisseurEnErreur,
            List<BusinessResult<ClientSaisie>> listeClientEnErreur,
            List<ClientFournisseurUI> listeClientFournisseurExistantEnErreur)
        {
            var listeImportTierUI = new List<ImportTierUI>();

            BusinessResult<IEnumerable<Taxe>> result =
                InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.TPV,
                    TypeTaxeEnum.Client);
            // When the tax query fails, its error is shown and an empty row list is returned, with
            // nothing appended.
            if (CheckBusinessResult(result))
            {
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    foreach (BusinessResult<ClientSaisie> client in listeClientEnErreur)
                    {
                        var importTiersUI = new ImportTierUI();
                        importTiersUI.EstEnErreur = true;
                        ClientFournisseurUI clientFournisseurUI =
                            ClientFournisseurTransformation.ClientVersClientFournisseurUI(client.Value, result.Value);
                        importTiersUI.TiersId = clientFournisseurUI.Id;
                        importTiersUI.TiersCode = clientFournisseurUI.Code;
                        listeClientFournisseurExistantEnErreur.Add(clientFournisseurUI);
                        // A rejected result without violations still gives an error row, but
                        // without a message.
                        if (client.HasViolations())
                        {
                            importTiersUI.MessageErreur = client.GetAllViolationMessages();
                        }
                        listeImportTierUI.Add(importTiersUI);
                    }
                }
                else
                {
                    foreach (
                        BusinessResult<FournisseurSaisie> fournisseur in listeFournisseurEnErreur)
                    {
                        var importTiersUI = new ImportTierUI();
                        importTiersUI.EstEnErreur = true;
                        ClientFournisseurUI clientFournisseurUI =
                            ClientFournisseurTransformation.FournisseurVersClientFournisseurUI(
                                fournisseur.Value, result.Value);
                        importTiersUI.TiersId = clientFournisseurUI.Id;
                        importTiersUI.TiersCode = clientFournisseurUI.Code;
                        listeClientFournisseurExistantEnErreur.Add(clientFournisseurUI);
                        if (fournisseur.HasViolations())
                        {
                            importTiersUI.MessageErreur = fournisseur.GetAllViolationMessages();
                        }
                        listeImportTierUI.Add(importTiersUI);
                    }
                }
            }

            return listeImportTierUI;
        }

        /// <summary>
        /// Fills only the list that matches TypeTiers; the other list is left empty.
        /// </summary>
        private void TransformerListeClientFournisseurVersListeClientOuListeFournisseur(List<ClientSaisie> listeClient,
            List<FournisseurSaisie> listeFournisseur, List<ClientFournisseurUI> listeClientFournisseur)
        {
            if (TypeTiers == TypeTiersEnum.Client)
            {
                // Transformer ClientFournisseurUI en ClientSaisie
                foreach (ClientFournisseurUI clientFournisseur in listeClientFournisseur)
                {
                    listeClient.Add(ClientFournisseurTransformation.ClientFournisseurUIVersClient(clientFournisseur));
                }
            }
            else
            {
                // Transformer ClientFournisseurUI en FournisseurSaisie
                foreach (ClientFournisseurUI clientFournisseur in listeClientFournisseur)
                {
                    listeFournisseur.Add(
                        ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(clientFournisseur));
                }
            }
        }

        #region CreationModele

        /// <summary>
        /// Builds the eight transformations offered on the mapping screen: Copy, Trim, Substring,
        /// Case, VPD, Extract, CarriageReturn and TableauCorrespondance. Description and label are
        /// resource strings under the Common.Import.Transformations prefix, keyed by each
        /// transformation's Description and TypeTransformation, and new objects are created on
        /// every call.
        /// </summary>
        private static List<TransformationUI> DonneListeTransformations()
        {
            var listeTransformationsPossibles = new List<TransformationUI>();
            var copy = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new CopyTransformation().Description)),
                TypeTransformation = new CopyTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new CopyTransformation().TypeTransformation))
            };

            listeTransformationsPossibles.Add(copy);
            var trim = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new TrimTransformation().Description)),
                TypeTransformation = new TrimTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new TrimTransformation().TypeTransformation))
            };
            listeTransformationsPossibles.Add(trim);

            var substring = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new SubstringTransformation().Description)),
                TypeTransformation = new SubstringTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new SubstringTransformation().TypeTransformation))
            };
            listeTransformationsPossibles.Add(substring);

            var caseTransformation = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new CaseTransformation().Description)),
                TypeTransformation = new CaseTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new CaseTransformation().TypeTransformation))
            };
            listeTransformationsPossibles.Add(caseTransformation);

            var vpdTransformation = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new VPDTransformation().Description)),
                TypeTransformation = new VPDTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new VPDTransformation().TypeTransformation))
            };
            listeTransformationsPossibles.Add(vpdTransformation);

            var extract = new TransformationUI
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new ExtractTransformation().Description)),
                TypeTransformation = new ExtractTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + (new ExtractTransformation().TypeTransformation))
            };
            listeTransformationsPossibles.Add(extract);

            TransformationUI carriageReturn = new TransformationUI()
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CarriageReturnTransformation().Description),
                TypeTransformation = new CarriageReturnTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new CarriageReturnTransformation().TypeTransformation)
            };
            listeTransformationsPossibles.Add(carriageReturn);

            TransformationUI tableauCorrespondance = new TransformationUI()
            {
                Description = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new TableauCorrespondanceTransformation().Description),
                TypeTransformation = new TableauCorrespondanceTransformation().TypeTransformation,
                Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations." + new TableauCorrespondanceTransformation().TypeTransformation)
            };
            listeTransformationsPossibles.Add(tableauCorrespondance);

            return listeTransformationsPossibles;
        }
        /// <summary>
        /// Rebuilds the entity's destination columns from the engine's ListColumnDest, each with
        /// its automatic copy transformation when one applies, and its source columns from
        /// ListColumnSource by name only. A null engine leaves both lists untouched.
        /// </summary>
        private void ObtenirColonnes(ImportDonneesManager moteurImport)
        {
            if (moteurImport == null)
                return;

            if (CurrentEntity.AssistantTransformationFichier.FichierDestination.ListColonne.Count != 0)
                CurrentEntity.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();

            var listColonne = new List<ColonneUI>();

            foreach (ColumnDest columnDest in moteurImport.ListColumnDest)
            {
                List<TransformationUI> listeTransformation =
                             AlimenterCopyTransformation(columnDest, moteurImport);

                ColonneUI colonne = new ColonneUI
                {
                    Name = columnDest.Name,
                    Length = columnDest.Length,
                    TypeDeDonnee = columnDest.DataType,
                    GroupeInformation = columnDest.GroupeInformation
                };
                colonne.ListTransformation.AddRange(listeTransformation);
                listColonne.Add(colonne);
            }

            CurrentEntity.AssistantTransformationFichier.FichierDestination.ListColonne.AddRange(listColonne);

            if (CurrentEntity.AssistantTransformationFichier.FichierSource.Colonnes.Count != 0)
                CurrentEntity.AssistantTransformationFichier.FichierSource.Colonnes.Clear();

            foreach (ColumnSource columnSource in moteurImport.ListColumnSource)
            {
                CurrentEntity.AssistantTransformationFichier.FichierSource.Colonnes.Add(new ColonneUI
                {
                    Name = columnSource.Name
                });
            }
        }

        /// <summary>
        /// For a destination column with no transformations, looks for a source column that matches
        /// its name. A match adds a Copy transformation with Id 1 both to the engine's column and
        /// to the returned UI list. A column that already has transformations, or that has no
        /// match, yields an empty list.
        /// </summary>
        private static List<TransformationUI> AlimenterCopyTransformation(ColumnDest columnDest, ImportDonneesManager moteurImport)
        {
            var listeTransformationsUI = new List<TransformationUI>();
            TransformationUI transfoUI = null;

            if (columnDest.ListeTransformationsAssociees.Count == 0)
            {
                ColumnSource columnSourceDeCopy =
                    ImportRules.ChercherCorrespondanceAutomatique(columnDest.Name, moteurImport.ListColumnSource);
                if (columnSourceDeCopy != null)
                {
                    var copyTransfo = new CopyTransformation
                    {
                        ColonneSource = columnSourceDeCopy,
                        TypeTransformation = "Copy",
                        IdTransformation = 1
                    };
                    // The engine column itself is changed, so a later call for the same column
                    // finds a transformation already there and returns an empty list.
                    columnDest.ListeTransformationsAssociees.Add(copyTransfo);
                    transfoUI = new TransformationUI
                    {
                        IdTransformation = 1,
                        TypeTransformation = "Copy",
                        Libelle = ApplicationResources.Instance.GetString("Common.Import.Transformations.Copy")
                    };
                    listeTransformationsUI.Add(transfoUI);
                }
            }
            return listeTransformationsUI;
        }

        #endregion

        #region SelectionerFichierSource

        public Lanlavik.Windows.Input.ViewCommand SelectionCheminCommand
        {
            get { return GetValue(SelectionCheminCommandProperty); }
        }

        public static readonly ViewCommandProperty<AssistantImportTiersModule>
            SelectionCheminCommandProperty = new ViewCommandProperty<AssistantImportTiersModule>(
                "SelectionCheminCommand", SelectionCheminCommandProperty_Execute);

        /// <summary>
        /// Stores the chosen path in the source file entity, inside an edit, only for the ParDefaut
        /// and ParDefautXML actions; a cancelled dialog or an empty name changes nothing.
        /// </summary>
        private static
            void SelectionCheminCommandProperty_Execute
            (object sender,
             ViewCommandExecutedEventArgs<AssistantImportTiersModule> e)
        {
            var ofd = e.EntityView._ouvirFichierSource();
            if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            if (string.IsNullOrEmpty(ofd.FileName)) return;
            if (e.EntityView.CurrentItem.ChoixAction == ChoixActionEnum.ParDefaut ||
                e.EntityView.CurrentItem.ChoixAction == ChoixActionEnum.ParDefautXML)
            {
                e.EntityView.CurrentItem.AssistantTransformationFichier.FichierSource.BeginEdit();
                e.EntityView.CurrentItem.AssistantTransformationFichier.FichierSource.Name = ofd.FileName;
            }
        }

        /// <summary>
        /// The filter and default extension follow ChoixAction: CSV for ParDefaut and XML for
        /// ParDefautXML, while other actions keep the dialog's defaults.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog _ouvirFichierSource()
        {
            using (var ofd = new System.Windows.Forms.OpenFileDialog
            {
                Title = ApplicationResources.Instance.GetString("Common.Import.Transformations.ChoixFichierSource"),
                Multiselect = false
            })
            {
                switch (CurrentItem.ChoixAction)
                {
                    case ChoixActionEnum.ParDefaut:
                        ofd.DefaultExt = "csv";
                        ofd.Filter = CommonCst.ImportTiers.FichierCsv;
                        break;

                    case ChoixActionEnum.ParDefautXML:
                        ofd.DefaultExt = "xml";
                        ofd.Filter = CommonCst.ImportTiers.FichierXml;
                        break;
                }
                return ofd;
            }
        }

        #endregion

        #region SauverModèleDocument

        public Lanlavik.Windows.Input.ViewCommand SauverModeleDocumentCommand
        {
            get { return GetValue(SauverModeleDocumentCommandProperty); }
        }

        public static readonly ViewCommandProperty<AssistantImportTiersModule>
            SauverModeleDocumentCommandProperty = new ViewCommandProperty<AssistantImportTiersModule>(
                "SauverModeleDocumentCommand", SauverModeleDocumentCommandProperty_Execute);

        /// <summary>
        /// Copies the address and contact column ranges and the three options from the entity into
        /// the engine, then saves the engine configuration under the current dossier code. A null
        /// option leaves the engine's value unchanged.
        /// </summary>
        private static
            void SauverModeleDocumentCommandProperty_Execute
            (object sender,
             ViewCommandExecutedEventArgs<AssistantImportTiersModule> e)
        {
            e.EntityView.UnMoteurImport.PremiereAdresse = e.EntityView.CurrentItem.AdresseLivraisonPremiereColonne;
            e.EntityView.UnMoteurImport.DerniereAdresse = e.EntityView.CurrentItem.AdresseLivraisonDerniereColonne;
            e.EntityView.UnMoteurImport.NombreColonneAdresse = e.EntityView.CurrentItem.AdresseLivraisonNombreColonne;
            e.EntityView.UnMoteurImport.PremierContactColonne = e.EntityView.CurrentItem.ContactPremiereColonne;
            e.EntityView.UnMoteurImport.DernierContactColonne = e.EntityView.CurrentItem.ContactDerniereColonne;
            e.EntityView.UnMoteurImport.NombreColonneContact = e.EntityView.CurrentItem.ContactNombreColonne;
            if (e.EntityView.CurrentItem.CodificationAuto != null)
                e.EntityView.UnMoteurImport.CodificationAuto = e.EntityView.CurrentItem.CodificationAuto.Value;
            if (e.EntityView.CurrentItem.SeparerNomPrenom != null)
                e.EntityView.UnMoteurImport.SeparerNomPrenom = e.EntityView.CurrentItem.SeparerNomPrenom.Value;
            if (e.EntityView.CurrentItem.SeparerTitre != null)
                e.EntityView.UnMoteurImport.SeparerTitre = e.EntityView.CurrentItem.SeparerTitre.Value;

            ((IAssistantMoteurImport)e.EntityView).MoteurImport()
                .SauverConfiguration(UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier);
        }

        #endregion

        #region ChargerMOdeleDocument

        public Lanlavik.Windows.Input.ViewCommand ChargerModeleDocumentCommand
        {
            get { return GetValue(ChargerModeleDocumentCommandProperty); }
        }

        public static readonly ViewCommandProperty<AssistantImportTiersModule>
            ChargerModeleDocumentCommandProperty =
                new ViewCommandProperty<AssistantImportTiersModule>(
                    "ChargerModeleDocumentCommand",
                    ChargerModeleDocumentCommandProperty_Execute);

        private static
            void ChargerModeleDocumentCommandProperty_Execute
            (object sender,
             ViewCommandExecutedEventArgs<AssistantImportTiersModule> e)
        {
            // Loads the configuration saved under the dossier code, then reads the engine's ranges
            // and options into the entity without starting an edit, and rebuilds the destination
            // columns from the loaded columns and their transformations.
            var resultConfigPasDefaut =
            (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport()
                .ChargerConfiguration(UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier);
            // A failed load is shown; a null column list returns silently and leaves the entity as
            // it was.
            if (!e.EntityView.CheckBusinessResult(resultConfigPasDefaut) || resultConfigPasDefaut.Value == null)
                return;
            var listColumnDest = resultConfigPasDefaut.Value;
            if (listColumnDest == null) return;
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.AdresseLivraisonPremiereColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().PremiereAdresse);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.AdresseLivraisonDerniereColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().DerniereAdresse);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.AdresseLivraisonNombreColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().NombreColonneAdresse);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.ContactPremiereColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().PremierContactColonne);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.ContactDerniereColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().DernierContactColonne);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.ContactNombreColonneProperty, (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().NombreColonneContact);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.SeparerNomPrenomProperty,
                (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().SeparerNomPrenom);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.SeparerTitreProperty,
                (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().SeparerTitre);
            e.EntityView.CurrentItem.SetValueWithoutEdit(AssistantImportTiersUIView.CodificationAutoProperty,
                (e.EntityView.CurrentItem.Module as IAssistantMoteurImport).MoteurImport().CodificationAuto);

            // Existing destination columns are cleared even when the loaded list turns out to be
            // empty.
            e.EntityView.CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.Clear();

            if (listColumnDest.IsNotNullOrEmpty())
            {
                foreach (ColumnDest columnDest in listColumnDest)
                {
                    var listTransformationUI = new List<TransformationUI>();
                    foreach (TransformationBase transfo in columnDest.ListeTransformationsAssociees)
                    {
                        listTransformationUI.Add(new TransformationUI()
                        {
                            Description =
                                ApplicationResources.Instance.GetString("Common.Import.Transformations." + (transfo.Description)),
                            IdTransformation = transfo.IdTransformation,
                            Libelle =
                                ApplicationResources.Instance.GetString("Common.Import.Transformations." + (transfo.TypeTransformation)),
                            TypeTransformation = transfo.TypeTransformation
                        });
                    }

                    var colonne = new ColonneUI
                    {
                        Name = columnDest.Name,
                        Length = columnDest.Length,
                        TypeDeDonnee = columnDest.DataType,
                        GroupeInformation = columnDest.GroupeInformation
                    };
                    colonne.ListTransformation.AddRange(listTransformationUI);

                    e.EntityView.CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.AddEntityWithoutMove(colonne);

                    // Grouping is cleared and added again for each column, which leaves one
                    // grouping by GroupeInformation.
                    e.EntityView.CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.GroupDescriptions.Clear();
                    e.EntityView.CurrentItem.AssistantTransformationFichier.FichierDestination.ListColonne.GroupDescriptions.Add(new PropertyGroupDescription(CommonCst.ImportTiers.GroupeInformation));
                }
            }
        }

        #endregion

        /// <summary>
        /// Replaced each time Next runs from ChoixTraitement and null until then; the steps,
        /// lookups and model commands all read it.
        /// </summary>
        public ImportDonneesManager UnMoteurImport { get; set; }

        public ImportDonneesManager MoteurImport()
        {
            return UnMoteurImport;
        }

        /// <summary>
        /// Receives the merged annex-save warnings from LancerEnregistrementEntitesNecessaire and
        /// the per-line errors at Finish.
        /// </summary>
        public static ParamMessageRapportErreurUI RapportErreur { get; set; }

        public bool VoirClientSansErreur
        {
            get { return GetValue(VoirClientSansErreurProperty); }
            set { SetValue(VoirClientSansErreurProperty, value); }
        }

        public static readonly ViewValueProperty<AssistantImportTiersModule, bool> VoirClientSansErreurProperty =
            new ViewValueProperty<AssistantImportTiersModule, bool>("VoirClientSansErreur");

        public ImportTiersAnnexes ImportTiersDonneesAnnexes
        {
            get { return importTiersDonneesAnnexes; }
            private set { importTiersDonneesAnnexes = value; }
        }

        private ImportTiersAnnexes ImportTiersDonneesAnnexesPreexistantes { get; set; }

        public TypeTiersEnum TypeTiers
        {
            get { return GetValue(TypeTiersProperty); }
            set { SetValue(TypeTiersProperty, value); }
        }

        public static readonly ViewValueProperty<AssistantImportTiersModule, TypeTiersEnum>
            TypeTiersProperty = new ViewValueProperty<AssistantImportTiersModule, TypeTiersEnum>(
                "TypeTiers");

        /// <summary>
        /// Read by AfterPrevious to choose whether going back from the result step leads to
        /// Correspondance or to ChoixTraitement.
        /// </summary>
        public bool Etape4Precedente { get; set; }

        /// <summary>
        /// Only ever increased, by the packet savers, so it sums every save pass made in this
        /// wizard.
        /// </summary>
        public int NombreTiersEnregistres
        {
            get { return GetValue(NombreTiersEnregistresProperty); }
            set { SetValue(NombreTiersEnregistresProperty, value); }
        }

        public static readonly ViewValueProperty<AssistantImportTiersModule, int>NombreTiersEnregistresProperty = new ViewValueProperty<AssistantImportTiersModule, int>(
                "NombreTiersEnregistres");

        /// <summary>
        /// Recomputed whenever NombreTiersEnregistres changes; the count is formatted with the
        /// invariant culture into the localized title.
        /// </summary>
        [DependOn("NombreTiersEnregistres")]
        public string TitreEnregistrement
        {
            get
            {
                return ApplicationResources.Instance.GetString(
                    "GestionCom.Import.Tiers.AssistantImportTiersForm.Enregistrement",
                    NombreTiersEnregistres.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Saves the annex data through the import service, sends each carrier to interop, and adds
        /// the service's warnings to RapportErreur as one message. It then saves the Delphi-side
        /// data and invalidates the cached reference lists so later reads include the new codes.
        /// The returned result merges both saves.
        /// </summary>
        public BusinessResult LancerEnregistrementEntitesNecessaire()
        {
            BusinessResult resultDonneesAnnexes =
                ServiceProviderHelper<IImportTiersService>.Instance.SauverDonneesAnnexes(
                    ImportTiersDonneesAnnexes);

            // Each carrier is sent to interop whatever the service result was, because that result
            // is only examined by the caller.
            foreach (Transporteur transporteur in ImportTiersDonneesAnnexes.DicoTransporteurParCode.Values)
            {
                TiersInteropServiceProxy.Instance.SauverTransporteur(transporteur.Id);
            }

            var messageWarning = new MessageRapportErreurUI();
            foreach (BusinessViolation warning in resultDonneesAnnexes.AllWarnings())
            {
                messageWarning.ErreursFichier.Add(warning.Message);
            }
            if (messageWarning.ErreursFichier.Any())
            {
                RapportErreur.ListeMessagesErreurs.Add(messageWarning);
            }

            resultDonneesAnnexes.Merge(ImportTiersUIRules.SauverDonneesDelphi(ImportTiersDonneesAnnexes));
            InstanceFor<DelaiReglementUIService>().InvaliderListe();
            InstanceFor<ModeReglementUIService>().InvaliderListe();
            InstanceFor<CategorieTarifaireUIService>().InvaliderListe();
            InstanceFor<TransporteurUIService>().InvaliderListe();
            InstanceFor<FamTiersUIService>().InvaliderListe();
            InstanceFor<RepresentantUIService>().InvaliderListe();
            InstanceFor<DepotUIService>().InvaliderListe();
            InstanceFor<TypeTelephoneUIService>().InvaliderListe();
            InstanceFor<ParametresTiersBusinessDataProvider>().InvalideCacheTitre();
            InstanceFor<ParamGenTiersUIService>().InvaliderElement();
            InstanceFor<ProfilCommercialUIService>().InvaliderListe();
            return resultDonneesAnnexes;
        }

        /// <summary>
        /// Returns the shared static report itself, so changes made by the caller land on
        /// RapportErreur.
        /// </summary>
        private static ParamMessageRapportErreurUI ChargerRapportImportTiers()
        {
            return RapportErreur;
        }
    }
}
