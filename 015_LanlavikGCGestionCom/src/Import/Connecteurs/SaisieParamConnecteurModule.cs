/*
 * Runs a three-step wizard that creates, edits or duplicates a connector such as Prestashop or
 * Karnott. The constructor subscribes handlers to view, lookup, save and breadcrumb events, then
 * calls Manager.Add. That creates a blank item, which InitialiserConnecteur may then replace with
 * a loaded connector or overwrite with a duplicate. The breadcrumb value EtapeFilAriane is what
 * the user moves with the Précédent and Suivant commands. Its Changed handler saves or validates
 * before copying the step into EtapeCreationConnecteur, which validation, saving and the
 * Sauvegarder button all read. The flags EstTestConnexionReussi, EstParamEnvoiDejaEnregistre and
 * EstParamReceptionsDejaEnregistre carry state between handlers and commands, and decide which
 * controls are enabled and when the window may close.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using ProprieteArticleExterneConnecteurEnum = Lanlavik.GC.GestionCom.Import.Connecteurs.ProprieteArticleExterneConnecteurEnum;
using Trace = Lanlavik.Diagnostics.Trace;
using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Module de saisie d'un Connecteur.
    /// </summary>
    public class SaisieParamConnecteurModule : UIItemModuleGC<ConnecteurUI, ConnecteurUIView>
    {
        #region MODULE

        #region PROPRIETES

        /// <summary>
        /// Dictionnaire des noms des étapes de création d'un Connecteur.
        /// </summary>
        public Dictionary<int, string> NomsEtapesParamConnecteur
        {
            // Filled once per module instance, when it is constructed, from
            // ConnecteurRules.DonnerNomsEtapesParamConnecteur; it is keyed by step number and
            // never refreshed afterwards.
            get;
        } = ConnecteurRules.DonnerNomsEtapesParamConnecteur();

        #endregion PROPRIETES

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieParamConnecteurModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Every subscription is made before Manager.Add on the last line, so the Initialized
            // and SetDefaultValues handlers are already attached when that call creates the first
            // item.
            ConnecteurUIView.ConnecteurUIViewInstance.Initialized += ConnecteurUIViewInstance_Initialized;

            // SetDefaultValues fills each new Connecteur through ConnecteurRules.Initialiser.
            // Validating adds the code-uniqueness check and the step-aware
            // ConnecteurRules.Controler result.
            ConnecteurView.ConnecteurViewInstance.SetDefaultValues += ConnecteurViewInstance_SetDefaultValues;
            ConnecteurView.ConnecteurViewInstance.Validating += ConnecteurViewInstance_Validating;
            // Editing either the site address or the key clears EstTestConnexionReussi. The
            // language selection then drops back to Visible until a new test or language load
            // succeeds.
            ConnecteurView.AdresseSiteWebProperty.Changed += AdresseSiteWebProperty_Changed;
            ConnecteurView.CleProperty.Changed += CleProperty_Changed;

            ParamEnvoiArticlesConnecteurView.ParamEnvoiArticlesConnecteurViewInstance.Initialized += ParamEnvoiArticlesConnecteurViewInstance_Initialized;

            ParamReceptionDocumentsConnecteurView.ParamReceptionDocumentsConnecteurViewInstance.Initialized += ParamReceptionDocumentsConnecteurViewInstance_Initialized;

            // One lookup module serves both family fields. Each property gets its own Initialize
            // handler, so the client field lists client families and the supplier field lists
            // supplier families.
            FamTiersLookupModule.LookupEvents[ParamReceptionTiersConnecteurView.FamilleClientIdProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupClient;
            FamTiersLookupModule.LookupEvents[ParamReceptionTiersConnecteurView.FamilleFournisseurIdProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupFournisseur;

            // Both document-state fields share a handler that scopes the lookup to the current
            // connector's Id.
            EtatDocAIntegrerLookupModule.LookupEvents[ParamReceptionDocumentsConnecteurView.EtatAffecteProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupEtatDoc;
            EtatDocAIntegrerLookupModule.LookupEvents[ParamReceptionDocumentsConnecteurView.ListeEtatIdProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupEtatDoc;

            // The filter lookup on the client-sending parameters is given the client window as its
            // context.
            EtatFenetreLookupModule.LookupEvents[ParamEnvoiClientsConnecteurView.IdFiltreProperty].Initialize += SaisieParamConnecteurModule_Initialize;

            // The language lookup only receives address, key and connector id when both the
            // address and the key are filled.
            LanguePrestashopLookupModule.LookupEvents[ConnecteurView.CodeLangueExterneProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupLanguePrestashop;

            DepotLookupModule.LookupEvents[ParamReceptionDocumentsConnecteurView.DepotAffecteIdProperty].Initialize += SaisieParamConnecteurModule_InitializeLookupDepot;

            // After the manager's own save succeeds, Manager_SaveExecuted also persists the
            // connector through IConnecteurService with the current creation step.
            Manager.SaveExecuted += Manager_SaveExecuted;

            // Changing can veto a breadcrumb move before it happens. Changed then runs saves,
            // checks and connection tests, and may set the breadcrumb back to the previous step.
            EtapeFilArianeProperty.Changing += EtapeFilArianeProperty_Changing;
            EtapeFilArianeProperty.Changed += EtapeFilArianeProperty_Changed;

            // Toggling the select-all flag rewrites EstSelectionnee on the article property
            // mappings.
            EstToutSelectionneProperty.Changed += EstToutSelectionneProperty_Changed;

            // Creates the blank item that stays in use when InitialiserConnecteur receives neither
            // a temporary connector nor an id. EstEnCreation keeps its default of true in that
            // case.
            Manager.Add();
        }

        #region METHODES

        /// <summary>
        /// Initialiser l'instance du Connecteur.
        /// </summary>
        /// <param name="infoFenetreConnecteur">param</param>
        public void InitialiserConnecteur(InfoFenetreConnecteur infoFenetreConnecteur)
        {
            // There are three entry paths. A temporary edit with an in-memory connector is edited
            // without loading anything. A non-empty id loads the connector and then duplicates or
            // edits it. Any other input keeps the blank item from the constructor. Every path
            // except the early return below ends by resetting both step values to step 1.
            if (infoFenetreConnecteur.EstModificationTemporaire && infoFenetreConnecteur.Connecteur != null)
            {
                // The temporary connector's article mappings are brought into line with the
                // current article free-field settings before the connector becomes the current
                // item. The returned list is not needed on this path.
                GererZonesLibresParamEnvoiArticle(infoFenetreConnecteur.Connecteur);

                ModifierConnecteur(infoFenetreConnecteur.Connecteur);
                // Set after ModifierConnecteur because that method does not touch this flag. Once
                // it is true, the Sauvegarder, Annuler and Terminer buttons collapse and
                // Sauvegarder() skips the service call.
                EstModificationTemporaire = infoFenetreConnecteur.EstModificationTemporaire;
            }
            else if (!GuidHelper.IsNullOrEmpty(infoFenetreConnecteur.ConnecteurId))
            {
                // Stays null unless the loaded connector is a Prestashop one and the free-field
                // settings loaded. In that null case InitialiserCorrespondance below receives
                // null.
                List<ArticleZoneLibre> listeParamZLArticle = null;
                var resultConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteur(infoFenetreConnecteur.ConnecteurId);
                if (CheckBusinessResult(resultConnecteur) && resultConnecteur.Value != null)
                {
                    // Only Prestashop connectors get their mappings reconciled here. For other
                    // types EstListeCorrespondanceProprieteArticleConnecteurRemplie keeps whatever
                    // value it already had.
                    if (resultConnecteur.Value.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        listeParamZLArticle = GererZonesLibresParamEnvoiArticle(resultConnecteur.Value);
                    }
                }

                // Runs only when a connector was returned, so resultConnecteur.Value is not null here.
                if (resultConnecteur.Value == null)
                {
                    return;
                }

                // Defaults are applied to the loaded connector before it is duplicated or edited.
                // This fills the company, site and document type when one of them is missing, and
                // the tiers families when the client family is empty, so the copy or the edited
                // item carries them too.
                RecupererParametrageDefaut(resultConnecteur.Value);

                if (infoFenetreConnecteur.Dupliquer)
                {
                    // When a Prestashop source had no mappings, a default mapping list built from
                    // the free-field settings is appended to the source itself.
                    // DupliquerConnecteur then copies a connector that already has mappings.
                    if (resultConnecteur.Value.TypeConnecteur == TypeConnecteurEnum.Prestashop && !EstListeCorrespondanceProprieteArticleConnecteurRemplie)
                    {
                        resultConnecteur.Value.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.AddRange(PrestashopRules.InitialiserCorrespondance(listeParamZLArticle));
                    }

                    DupliquerConnecteur(resultConnecteur.Value);
                }
                else
                {
                    // Editing replaces the blank item with a new ConnecteurUI wrapping the loaded
                    // connector. Duplication instead copies values into the existing blank item.
                    ModifierConnecteur(resultConnecteur.Value);
                }
            }

            // Both step values are reset. The breadcrumb is derived from the creation step by
            // ConnecteurRules, and setting it goes through the Changing and Changed handlers like
            // any other move.
            EtapeCreationConnecteur = EtapeCreationConnecteurEnum.Etape1;
            EtapeFilAriane = ConnecteurRules.ConvertirEtapeCreationConnecteurVersEtapeFilAriane(EtapeCreationConnecteur);
        }

        private void ConnecteurUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ConnecteurUI, ConnecteurUIView> e)
        {
            // Each time the UI item initialises, the wizard restarts at step 1. The breadcrumb is
            // only aligned when the item already wraps a Connecteur.
            EtapeCreationConnecteur = EtapeCreationConnecteurEnum.Etape1;

            if (CurrentItem.Connecteur != null)
            {
                EtapeFilAriane = ConnecteurRules.ConvertirEtapeCreationConnecteurVersEtapeFilAriane(EtapeCreationConnecteur);
            }
        }

        private void ConnecteurViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Connecteur, ConnecteurView> e)
        {
            // New connectors get their defaults from ConnecteurRules together with the export root
            // folder from CheminDefaut.
            ConnecteurRules.Initialiser(e.NewEntity, CheminDefaut);
        }

        private void ConnecteurViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Connecteur, ConnecteurView> e)
        {
            // Uniqueness is only checked while not in edit mode, that is during creation or
            // duplication, and only when a code is typed. The code is trimmed and upper-cased with
            // the current culture, so " abc " is looked up as "ABC".
            if (e.EntityView.UpdatingEntity.Code != null && !EstEnModification)
            {
                var resultControleDocExiste = ServiceProviderHelper<IConnecteurService>.Instance.ExisterConnecteur(e.EntityView.UpdatingEntity.Code.Trim().ToUpper(CultureInfo.CurrentCulture));
                if (CheckBusinessResult(resultControleDocExiste) && resultControleDocExiste.Value)
                {
                    // The error is added to e.BusinessResult, so it is part of the validation
                    // result here.
                    e.BusinessResult.AddError(() => e.EntityView.UpdatingEntity.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.Connecteur.CodeConnecteurUnique, e.EntityView.UpdatingEntity.Code);
                }
            }

            // These dossier options are read once per validation and passed unchanged to
            // ConnecteurRules.Controler.
            var possedeOptionAchat = InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive;
            var estDossierAvecLesVentes = InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient;

            // The flag stays false unless a supplier family is chosen. Even then
            // EstFamilleFourAvecCompteCentralisateur returns false before step 3.
            bool estFamilleFourCompteCentraliseur = false;
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.UpdatingEntity.ParamReceptionTiers.FamilleFournisseurId))
            {
                if (e.EntityView.UpdatingEntity.ParamReceptionTiers.FamilleFournisseurId != null)
                {
                    estFamilleFourCompteCentraliseur = EstFamilleFourAvecCompteCentralisateur((Guid)e.EntityView.UpdatingEntity.ParamReceptionTiers.FamilleFournisseurId);
                }
            }

            bool estFamilleClientCompteCentraliseur = false;
            // The client family flag follows the same rule: a lookup only happens at step 3 with a
            // non-empty id.
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.UpdatingEntity.ParamReceptionTiers.FamilleClientId))
            {
                estFamilleClientCompteCentraliseur = EstFamilleClientAvecCompteCentralisateur(e.EntityView.UpdatingEntity.ParamReceptionTiers.FamilleClientId);
            }

            // ConnecteurRules.Controler needs the article free-field settings. If loading them
            // fails, only the uniqueness error, if any, reaches e.BusinessResult.
            var resultParamZlArticle = ArticleInteropServiceProxy.Instance.ChargerParamZoneLibreArticle();
            if (CheckBusinessResult(resultParamZlArticle))
            {
                // Passes the connection-test flag and the current creation step, so the rules can
                // depend on how far the wizard has gone. The last argument is true when either the
                // order module or the delivery-note module is active.
                e.BusinessResult.Merge(ConnecteurRules.Controler(e.EntityView.UpdatingEntity, EstTestConnexionReussi, EtapeCreationConnecteur, resultParamZlArticle.Value,
                             possedeOptionAchat, estFamilleClientCompteCentraliseur,
                             estFamilleFourCompteCentraliseur, estDossierAvecLesVentes,
                             InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif));
            }
        }

        private void ParamEnvoiArticlesConnecteurViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ParamEnvoiArticlesConnecteur, ParamEnvoiArticlesConnecteurView> e)
        {
            // The mapping list is only built here when nothing has filled it yet.
            // GererZonesLibresParamEnvoiArticle sets the flag for connectors that already had
            // mappings. The new rows come from the free-field settings, and the cursor is moved to
            // the first row.
            if (!EstListeCorrespondanceProprieteArticleConnecteurRemplie)
            {
                var resultListeParamZLArticle = ArticleInteropServiceProxy.Instance.ChargerParamZoneLibreArticle();
                if (!e.EntityView.CheckBusinessResult(resultListeParamZLArticle))
                {
                    // A failed settings load returns before the select-all check, so
                    // EstToutSelectionne keeps its value.
                    return;
                }

                e.EntityView.CorrespondancesProprietesArticleConnecteur.AddRangeEntity(PrestashopRules.InitialiserCorrespondance(resultListeParamZLArticle.Value));
                e.EntityView.CorrespondancesProprietesArticleConnecteur.MoveCurrentToFirst();
            }

            // Select-all is switched on when no mapping is unselected, which also holds for an
            // empty list. It is never switched off here. Setting it to true triggers
            // EstToutSelectionneProperty_Changed, which re-selects rows that are already selected.
            if (e.EntityView.CorrespondancesProprietesArticleConnecteur.FirstOrDefault(x => x.EstSelectionnee == false) == null)
            {
                EstToutSelectionne = true;
            }
        }

        private void ParamReceptionDocumentsConnecteurViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView> e)
        {
            // The generated document type is forced when only one document module is active. With
            // only the order module it becomes BonCommande; with only the delivery-note module it
            // becomes BonLivraison. With both or neither, the stored value is kept.
            // SetValueWithoutEdit keeps this correction from putting the view into editing.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && !InfosDossierUIContext.DefaultContext.PossedeModuleBLActif && e.EntityView.TypeDocumentGenere != DocumentCst.TypeDocumentEnum.BonCommande)
            {
                e.EntityView.SetValueWithoutEdit(ParamReceptionDocumentsConnecteurView.TypeDocumentGenereProperty, DocumentCst.TypeDocumentEnum.BonCommande);
                // The two conditions cannot both hold. Returning here just skips the second test
                // once the first has applied.
                return;
            }

            if (!InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && InfosDossierUIContext.DefaultContext.PossedeModuleBLActif && e.EntityView.TypeDocumentGenere != DocumentCst.TypeDocumentEnum.BonLivraison)
            {
                e.EntityView.SetValueWithoutEdit(ParamReceptionDocumentsConnecteurView.TypeDocumentGenereProperty, DocumentCst.TypeDocumentEnum.BonLivraison);
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs after a save made through the manager. A failed save, or an item without a
            // Connecteur, does nothing here.
            if (e.Success && CurrentEntity.Connecteur != null)
            {
                // At step 3, when the import/export module and at least one document module are
                // active, the user is warned before persisting if no document counter exists for
                // the chosen company, site and document type.
                if (EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3 && InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport)
                {
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)
                    {
                        VerifierEtAvertirCompteurDocumentRenseigne();
                    }
                }

                // For a temporary edit Sauvegarder returns an empty result without calling the
                // service. EstEnModification is still set from that result.
                var resultSauver = Sauvegarder();

                if (CheckBusinessResult(resultSauver))
                {
                    // From the first successful save on, the module counts as editing an existing
                    // connector. This turns off the code-uniqueness check in Validating and
                    // switches ModificationRightType.
                    EstEnModification = true;
                }
            }
        }
        private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ConnecteurUI>, SaisieParamConnecteurModule, EtapeFilArianeEnum> e)
        {
            // Only a direct jump from step 1 to step 3 is cancelled. Backward moves and single
            // forward steps pass through to the Changed handler.
            if (e.CurrentValue != EtapeFilArianeEnum.Reinitialiser && e.CurrentValue == EtapeFilArianeEnum.Etape1 && e.ProposedValue == EtapeFilArianeEnum.Etape3)
            {
                e.CancelValue = true;
            }
        }

        private void EtapeFilArianeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ConnecteurUI>, SaisieParamConnecteurModule, EtapeFilArianeEnum> e)
        {
            // Moves that start from Reinitialiser skip every check and only copy the breadcrumb
            // into the creation step at the end.
            if (e.OldValue != EtapeFilArianeEnum.Reinitialiser)
            {
                // When the item is recordable, each forward step (1→2 or 2→3) first runs the
                // manager's default save. If that save fails the breadcrumb is set back. That
                // assignment re-enters this handler as a backward move, which triggers no save.
                if (IsRecordable)
                {
                    if ((e.OldValue == EtapeFilArianeEnum.Etape1 && e.CurrentValue == EtapeFilArianeEnum.Etape2) ||
                        (e.OldValue == EtapeFilArianeEnum.Etape2 && e.CurrentValue == EtapeFilArianeEnum.Etape3))
                    {
                        if (!Manager.SaveExecutedDefault(sender))
                        {
                            EtapeFilAriane = e.OldValue;
                            return;
                        }
                    }
                }
                else
                {
                    // When not recordable and no code is typed, leaving step 1 is refused with a
                    // message and the breadcrumb is set back to step 1.
                    if (CurrentItem.Connecteur.Code == null)
                    {
                        if (e.OldValue == EtapeFilArianeEnum.Etape1 && e.CurrentValue == EtapeFilArianeEnum.Etape2)
                        {
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.ParametrerConnecteurEtapeSuivante"), MessageBoxButton.OK);
                            EtapeFilAriane = e.OldValue;
                        }
                    }

                    // Non-recordable moves from step 2 to step 3 are checked and saved by
                    // ValiderPassageEtape3, which may revert the breadcrumb.
                    if (e.OldValue == EtapeFilArianeEnum.Etape2 && e.CurrentValue == EtapeFilArianeEnum.Etape3)
                    {
                        ValiderPassageEtape3(e);
                    }
                }

                // On the move from step 1 to step 2, a Prestashop connector must pass the
                // connection test and have an external language. Otherwise the breadcrumb returns
                // to step 1. This test runs after the save branch above.
                if (e.OldValue == EtapeFilArianeEnum.Etape1 && e.CurrentValue == EtapeFilArianeEnum.Etape2 && CurrentItem.Connecteur != null)
                {
                    if (CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        // EffectuerTestConnexion also refreshes the stored Prestashop document
                        // states and updates EstTestConnexionReussi as a side effect, so reaching
                        // step 2 always follows a fresh test.
                        if (!EffectuerTestConnexion((TypeConnecteurEnum)CurrentItem.Connecteur.TypeConnecteur))
                        {
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.TestConnexionPasOkEtapeSuivante"), MessageBoxButton.OK);
                            EtapeFilAriane = e.OldValue;
                        }
                        else if (CurrentItem.Connecteur.CodeLangueExterne.IsNullOrEmpty())
                        {
                            // The missing-language error is built locally and shown through
                            // CheckBusinessResult, tied to the CodeLangueExterne field, before the
                            // step is reverted.
                            var resultSavePrestashop = new BusinessResult();
                            resultSavePrestashop.AddError(() => e.EntityView.CurrentItem.Connecteur.CodeLangueExterne, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Connecteur.LangueExterneObligatoire);
                            e.EntityView.CheckBusinessResult(resultSavePrestashop);
                            EtapeFilAriane = e.OldValue;
                        }
                    }
                }
            }

            // Always runs last. It copies the breadcrumb as it stands now, after any revert, into
            // EtapeCreationConnecteur. For example, a refused 1→2 move ends with both values at
            // step 1.
            e.EntityView.ChangerEtapeCreation(e.EntityView.EtapeFilAriane);
        }

        private void ValiderPassageEtape3(UpdatablePropertyChangedEventArgs<ItemOfEntity<ConnecteurUI>, SaisieParamConnecteurModule, EtapeFilArianeEnum> e)
        {
            // Only Prestashop connectors have their article mappings checked against the
            // free-field settings before step 3.
            if (CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
            {
                var resultListeParamZLArticle = ArticleInteropServiceProxy.Instance.ChargerParamZoneLibreArticle();
                // If the Prestashop field mapping fails its check, the breadcrumb goes back to
                // step 2 and the save below is skipped.
                if (CheckBusinessResult(resultListeParamZLArticle) && CurrentItem.Connecteur != null && resultListeParamZLArticle.Value != null && !CheckBusinessResult(ConnecteurRules.ControlerParamEnvoisCorrespondance(CurrentItem.Connecteur.UpdatingEntity, resultListeParamZLArticle.Value)))
                {
                    EtapeFilAriane = e.OldValue;
                    return;
                }
            }

            // With C# precedence this reads (!EstParamEnvoiDejaEnregistre && EstEnDuplication) ||
            // EstEnCreation. A duplicate is saved here only on its first pass to step 3, a
            // creation is saved on every pass, and edit mode saves nothing here.
            if (!EstParamEnvoiDejaEnregistre && EstEnDuplication || EstEnCreation)
            {
                // Goes through Sauvegarder, so nothing is sent to the service during a temporary
                // edit.
                var resultSave = e.EntityView.Sauvegarder();
                CheckBusinessResult(resultSave);

                EstParamEnvoiDejaEnregistre = true;
            }
        }

        private void ChangerEtapeCreation(EtapeFilArianeEnum etapeFilAriane)
        {
            // Maps each breadcrumb step to the creation step with the same number. Reinitialiser
            // and any other value leave EtapeCreationConnecteur unchanged.
            switch (etapeFilAriane)
            {
                case EtapeFilArianeEnum.Etape1:
                    EtapeCreationConnecteur = EtapeCreationConnecteurEnum.Etape1;
                    break;
                case EtapeFilArianeEnum.Etape2:
                    EtapeCreationConnecteur = EtapeCreationConnecteurEnum.Etape2;
                    break;
                case EtapeFilArianeEnum.Etape3:
                    EtapeCreationConnecteur = EtapeCreationConnecteurEnum.Etape3;
                    break;
            }
        }

        private void SaisieParamConnecteurModule_Initialize(object sender, InitializeLookupModuleEventArgs<EtatFenetreLookupParams> e)
        {
            // The filter lookup reads saved window states for the client window only.
            e.Params.EtatFenetre = new EtatFenetre() { FenetreId = CommonCst.Fenetre.Client };
        }

        private void SaisieParamConnecteurModule_InitializeLookupLanguePrestashop(object sender, InitializeLookupModuleEventArgs<LangueExterneConnecteurLookupFilter> e)
        {
            // Without both an address and a key the lookup parameters stay at their defaults, so
            // the language list is not scoped to this site.
            if (!CurrentItem.Connecteur.AdresseSiteWeb.IsNullOrEmpty() && !CurrentItem.Connecteur.Cle.IsNullOrEmpty())
            {
                e.Params.ConnecteurId = CurrentItem.Connecteur.Id;
                e.Params.AdresseSiteWeb = CurrentItem.Connecteur.AdresseSiteWeb;
                e.Params.CleConnecteur = CurrentItem.Connecteur.Cle;
            }
        }

        private void SaisieParamConnecteurModule_InitializeLookupClient(object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e)
        {
            e.Params.TypeTiers = TypeTiersEnum.Client;
            e.Params.EstSurParametrageConnecteur = true;
        }

        private void SaisieParamConnecteurModule_InitializeLookupFournisseur(object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e)
        {
            e.Params.TypeTiers = TypeTiersEnum.Fournisseur;
            e.Params.EstSurParametrageConnecteur = true;
        }

        private void SaisieParamConnecteurModule_InitializeLookupEtatDoc(object sender, InitializeLookupModuleEventArgs<EtatDocAIntegrerLookupFilter> e)
        {
            // Document states are stored per connector, so both state lookups are limited to the
            // current connector's Id.
            e.Params.ConnecteurId = CurrentItem.Connecteur.Id;
        }

        private void SaisieParamConnecteurModule_InitializeLookupDepot(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // Depots are restricted to the company chosen for document reception when one is set.
            // Otherwise the lookup is left unfiltered.
            if (CurrentEntity.Connecteur.ParamReceptionDocuments != null && !GuidHelper.IsNullOrEmpty(CurrentEntity.Connecteur.ParamReceptionDocuments.EntrepriseAffecteeId))
            {
                e.Params.SocieteId = CurrentEntity.Connecteur.ParamReceptionDocuments.EntrepriseAffecteeId;
            }
        }

        private void EstToutSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ConnecteurUI>, SaisieParamConnecteurModule, bool> e)
        {
            // A null or empty mapping list is skipped. Every other row except RefInterneArticle
            // takes the new select-all value inside its own BeginEdit/EndEdit. The
            // RefInterneArticle row keeps its own selection.
            if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur))
            {
                foreach (var correspondance in e.EntityView.CurrentItem.Connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
                {
                    if (correspondance.ProprieteArticleConnecteur != ProprieteArticleConnecteurEnum.RefInterneArticle)
                    {
                        correspondance.BeginEdit();
                        if (e.CurrentValue)
                        {
                            correspondance.EstSelectionnee = true;
                        }
                        else
                        {
                            correspondance.EstSelectionnee = false;
                        }
                        correspondance.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer l'avertissement lors de la modification de l'url du site web.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void AdresseSiteWebProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Connecteur, ConnecteurView, string> e)
        {
            // A changed address makes any earlier test result meaningless. Clearing the flag also
            // switches SelectionLangueExterneRightType back to Visible until a new test succeeds.
            EstTestConnexionReussi = false;
        }

        /// <summary>
        /// Lors de la modification de la clé du site web.
        /// </summary>
        /// <param name="sender">param sender</param>
        /// <param name="e">arg</param>
        private void CleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Connecteur, ConnecteurView, string> e)
        {
            // The same reset as for the address, because the key is the other input of the
            // connection test.
            EstTestConnexionReussi = false;
        }

        /// <summary>
        /// Méthode permettant de modifier un connecteur en fournissant directement l'objet à modifier.
        /// </summary>
        /// <param name="connecteurAModifier">le connecteur à modifier</param>
        private void ModifierConnecteur(Connecteur connecteurAModifier)
        {
            // A fresh ConnecteurUI wraps the given connector and becomes the manager's current
            // item. This replaces the blank item from the constructor instead of copying values
            // into it.
            var connecteur = new ConnecteurUI
            {
                Connecteur = connecteurAModifier
            };

            // Creation and edit flags are set together. EstEnDuplication is left as it was.
            EstEnModification = true;
            EstEnCreation = false;

            Manager.MoveCurrentTo(connecteur);
            if (connecteurAModifier.TypeConnecteur == TypeConnecteurEnum.Prestashop)
            {
                // A Prestashop connector being edited is first assumed to connect.
                // GererInitialisationLanguePrestashop then confirms it by loading the languages,
                // or sets it false on an unexpected web-service error.
                EstTestConnexionReussi = true;

                var filtre = new PrestashopFiltre()
                {
                    AdresseSiteWeb = connecteurAModifier.AdresseSiteWeb,
                    CleSiteWeb = connecteurAModifier.Cle,
                    ConnecteurId = connecteurAModifier.Id
                };

                GererInitialisationLanguePrestashop(filtre);
            }
        }

        /// <summary>
        /// Méthode permettant de dupliquer un connecteur.
        /// </summary>
        /// <param name="connecteurADupliquer">le connecteur à dupliquer</param>
        private void DupliquerConnecteur(Connecteur connecteurADupliquer)
        {
            // ConnecteurRules builds the copy. When the copy carries an id, it is replaced by the
            // blank current item's id, so saving writes a new connector rather than the source.
            Connecteur connecteurDuplique = ConnecteurRules.DupliquerConnecteur(connecteurADupliquer);

            if (!GuidHelper.IsNullOrEmpty(connecteurDuplique.Id))
            {
                connecteurDuplique.Id = CurrentItem.Connecteur.Id;
            }

            // Copies the duplicate's values into the current item rather than moving the manager
            // to a new item.
            CurrentItem.Connecteur.SetValues(connecteurDuplique, true);

            // Exactly one of the three mode flags ends up true. Duplication changes how
            // ValiderPassageEtape3 decides whether to save.
            EstEnDuplication = true;
            EstEnModification = false;
            EstEnCreation = false;
        }

        /// <summary>
        /// Message d'affichage d'échec du test de connexion.
        /// </summary>
        private static void AfficherMessageEchecTestConnexion()
        {
            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.TestConnexionPasOk"), MessageBoxButton.OK);
        }

        /// <summary>
        /// Effectuer le test de la connexion.
        /// </summary>
        /// <param name="typeConnecteur">Type du Connecteur</param>
        /// <returns>Résultat du test</returns>
        private bool EffectuerTestConnexion(TypeConnecteurEnum typeConnecteur)
        {
            // Connector types without a test branch return false, so the 1→2 check and the test
            // command treat them as failed connections.
            switch (typeConnecteur)
            {
                case TypeConnecteurEnum.Prestashop:
                    return EffectuerTestConnexionPrestashop();
                case TypeConnecteurEnum.Karnott:
                    return EffectuerTestConnexionKarnott();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Effectuer le test de la connexion Karnott.
        /// </summary>
        /// <returns>Résultat du test</returns>
        private bool EffectuerTestConnexionKarnott()
        {
            // The Karnott test applies the connector key as an authorisation code through
            // KarnottAPIServiceHelper and returns its result directly.
            return InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description).AppliquerCodeAuthorization(CurrentItem.Connecteur.Cle);
        }

        /// <summary>
        /// Effectuer le test de la connexion Prestashop et actualiser les états des documents.
        /// </summary>
        /// <returns>Résultat du test</returns>
        private bool EffectuerTestConnexionPrestashop()
        {
            // The test succeeds only if the base states load, the Prestashop call succeeds, the
            // returned list is non-empty and the state sync succeeds. Failing any of these leaves
            // estConnexionReussie false.
            bool estConnexionReussie = false;
            var result = new BusinessResult();

            Wait.ShowWaitStatus();
            var wait = new Wait();
            string message = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.TraitementEnCours");
            // Three progress ticks: one after loading the stored states, one after the Prestashop
            // call, one at the end. When the Prestashop call is skipped, only two ticks happen.
            int nombreEtapes = 3;
            wait.Start(default(WaitDialogMode), default(WaitOptions), nombreEtapes, message, message);
            try
            {
                // Loads the document states already stored for this connector, used both for
                // comparison and for deletion.
                var resultEtatsDocBase = InstanceFor<EtatDocumentExterneConnecteurUIService>(EtatDocumentExterneConnecteurUIService.DefaultDescription).DonnerListeFiltre(CurrentItem.Connecteur.UpdatingEntity.Id);
                result.Merge(resultEtatsDocBase);
                wait.ProgressOne();

                // The remote call is only made when the stored states loaded and both the address
                // and the key are filled. An empty address or key therefore fails the test without
                // a network call.
                if (resultEtatsDocBase.IsSuccess && !StringHelper.IsNullOrEmpty(CurrentItem.Connecteur.UpdatingEntity.AdresseSiteWeb) && !StringHelper.IsNullOrEmpty(CurrentItem.Connecteur.UpdatingEntity.Cle))
                {
                    var resultEtatsPrestashop = PrestashopWebServiceHelper.ChargerListeEtatsDocumentsPrestashop(new PrestashopFiltre()
                    {
                        AdresseSiteWeb = CurrentItem.Connecteur.UpdatingEntity.AdresseSiteWeb,
                        CleSiteWeb = CurrentItem.Connecteur.UpdatingEntity.Cle
                    });
                    result.Merge(resultEtatsPrestashop);
                    wait.ProgressOne();

                    // result holds both the stored-state and the Prestashop outcomes, so either
                    // failing leads to the warning naming the connector code and type.
                    if (result.IsSuccess)
                    {
                        // A successful call that returns no states still leaves the test failed,
                        // and no sync is attempted.
                        if (!EnumerableHelper.IsNullOrEmpty(resultEtatsPrestashop.Value))
                        {
                            // PrestashopRules turns the two lists into states to save and stored
                            // ids to delete. After ActualiserEtatDoc applies them, the cached
                            // state list is invalidated so the next state lookup reloads.
                            var listeEtatDocASauvegarder = PrestashopRules.ComparerEtatDocEntrePrestashopEtBase(resultEtatsPrestashop.Value, resultEtatsDocBase.Value.ToList(), CurrentItem.Connecteur.UpdatingEntity.Id);
                            var listeEtatDocIdASupprimer = PrestashopRules.RepererEtatDocObsolete(resultEtatsDocBase.Value.ToList(), resultEtatsPrestashop.Value);
                            result.Merge(ActualiserEtatDoc(listeEtatDocASauvegarder, listeEtatDocIdASupprimer));
                            InstanceFor<EtatDocumentExterneConnecteurUIService>(EtatDocumentExterneConnecteurUIService.DefaultDescription).InvaliderListe();

                            if (result.IsSuccess)
                            {
                                estConnexionReussie = true;
                            }
                        }
                    }
                    else
                    {
                        result.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.ErreurConnexionConnecteur, CurrentItem.Connecteur.UpdatingEntity.Code, EnumHelper.GetResourceString(CurrentItem.Connecteur.UpdatingEntity.TypeConnecteur));
                    }
                }

                wait.ProgressOne();
            }
            finally
            {
                // The wait dialog is stopped even when one of the calls throws.
                wait.Stop();
            }

            // Unexpected web-service errors are also written to the Prestashop web-service log
            // before the result is shown.
            if (result.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
            {
                ConnecteurUIRules.AlimenterFichierLogWebServicePrestashop(result);
            }

            CheckBusinessResult(result);
            // The flag follows the final outcome, which drives SelectionLangueExterneRightType.
            EstTestConnexionReussi = estConnexionReussie;

            return estConnexionReussie;
        }

        /// <summary>
        /// Sauvegarder et supprimer les états des documents externes.
        /// </summary>
        /// <param name="listeEtatDocASauvegarder">états à sauvegarder</param>
        /// <param name="listeEtatDocIdASupprimerBase">identifiants des états à supprimer</param>
        /// <returns>Résultat de l'actualisation</returns>
        private static BusinessResult ActualiserEtatDoc(List<EtatDocumentExterneConnecteur> listeEtatDocASauvegarder, List<Guid> listeEtatDocIdASupprimerBase)
        {
            // A null or empty list skips its service call. The delete still runs when the save
            // failed, and both outcomes are merged into one result.
            var result = new BusinessResult();

            if (!EnumerableHelper.IsNullOrEmpty(listeEtatDocASauvegarder))
            {
                var resultSauvegarde = ServiceProviderHelper<IConnecteurService>.Instance.SauvegaderListeEtatDocumentExterne(listeEtatDocASauvegarder);
                result.Merge(resultSauvegarde);
            }

            if (!EnumerableHelper.IsNullOrEmpty(listeEtatDocIdASupprimerBase))
            {
                var resultSuppression = ServiceProviderHelper<IConnecteurService>.Instance.SupprimerListeEtatDocumentExterne(listeEtatDocIdASupprimerBase);
                result.Merge(resultSuppression);
            }

            return result;
        }

        /// <summary>
        /// Récupérer le paramétrage par défaut du connecteur.
        /// </summary>
        /// <param name="connecteur">param</param>
        private void RecupererParametrageDefaut(Connecteur connecteur)
        {
            // If either the assigned company or the assigned site is missing, both are reset from
            // the dossier context. The generated document type is then recomputed from the
            // connector type and the active document modules.
            if (GuidHelper.IsNullOrEmpty(connecteur.ParamReceptionDocuments.EntrepriseAffecteeId) || GuidHelper.IsNullOrEmpty(connecteur.ParamReceptionDocuments.SiteAffecteId))
            {
                ConnecteurRules.InitialiserReceptionDocuments(connecteur.ParamReceptionDocuments, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, InfosDossierUIContext.DefaultContext.SiteId);

                connecteur.ParamReceptionDocuments.TypeDocumentGenere = ConnecteurRules.DefinirTypeDocument((TypeConnecteurEnum)connecteur.TypeConnecteur, InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif, InfosDossierUIContext.DefaultContext.PossedeModuleBLActif);
            }

            // The tiers families are only initialised from the general tiers settings when no
            // client family is set. A set client family keeps both families as stored.
            var resultParametrageTiers = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if (CheckBusinessResult(resultParametrageTiers))
            {
                if (resultParametrageTiers.Value != null && GuidHelper.IsNullOrEmpty(connecteur.ParamReceptionTiers.FamilleClientId))
                {
                    ConnecteurRules.InitialiserFamillesTiers(connecteur.ParamReceptionTiers, resultParametrageTiers.Value);
                }
            }
        }

        /// <summary>
        /// Sauvegarder le connecteur.
        /// </summary>
        /// <returns>Résultat de la sauvegarde</returns>
        private BusinessResult Sauvegarder()
        {
            var result = new BusinessResult();
            // For a temporary edit nothing is persisted. The empty result is returned so callers
            // continue as after a save.
            if (!EstModificationTemporaire)
            {
                // The service receives the current creation step and module flags along with the
                // connector, so what is saved can depend on how far the wizard has got.
                result.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverConnecteur(CurrentEntity.Connecteur, EtapeCreationConnecteur, InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient, InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif));
            }

            return result;
        }

        private static void FermerFenetre()
        {
            // Closing the entry form is followed by showing the connector list form.
            UIFormProxy<SaisieParamConnecteurFormProxy>.Instance.FermerFenetre();
            UIFormProxy<SaisieParamListeConnecteurFormProxy>.Instance.Show();
        }

        private BusinessResult<bool> EstCompteurDocumentRenseigne()
        {
            // Value stays false unless every lookup succeeds and the counter service answers. For
            // example, a site with a code but a company without a dossier returns a successful
            // result with Value false, so the caller shows its warning.
            var result = new BusinessResult<bool>();

            BusinessResult resultSite;
            // The site is read first because its code is one of the counter's keys. A missing site
            // or empty site code ends the check.
            var site = InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(CurrentItem.Connecteur.ParamReceptionDocuments.SiteAffecteId, out resultSite);
            result.Merge(resultSite);

            if (result.IsSuccess && site != null && !StringHelper.IsNullOrEmpty(site.Code))
            {
                var resultEntreprise = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(CurrentItem.Connecteur.ParamReceptionDocuments.EntrepriseAffecteeId);
                result.Merge(resultEntreprise);

                if (result.IsSuccess && resultEntreprise.Value != null && resultEntreprise.Value.Dossier != null && !StringHelper.IsNullOrEmpty(resultEntreprise.Value.Dossier.Code) && CurrentItem.Connecteur.ParamReceptionDocuments != null)
                {
                    // The counter is looked up by dossier code, site code, generated document type
                    // and the dossier's working date.
                    var resultExisteCompteur = DocumentInteropServiceProxy.Instance.ExisteCompteurDocument(resultEntreprise.Value.Dossier.Code, site.Code, CurrentItem.Connecteur.ParamReceptionDocuments.TypeDocumentGenere, InfosDossierUIContext.DefaultContext.DateTravail);
                    result.Merge(resultExisteCompteur);

                    if (resultExisteCompteur.IsSuccess)
                    {
                        result.Value = resultExisteCompteur.Value;
                    }
                }
            }

            return result;
        }

        private void VerifierEtAvertirCompteurDocumentRenseigne()
        {
            var resultEstCompteurDocumentRenseigne = EstCompteurDocumentRenseigne();
            // The warning only appears when the check itself succeeded and reports no counter. A
            // failed lookup goes through CheckBusinessResult instead.
            if (CheckBusinessResult(resultEstCompteurDocumentRenseigne) && !resultEstCompteurDocumentRenseigne.Value)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.CompteurDocumentRenseigne"), MessageBoxButton.OK);
            }
        }

        private bool EstFamilleClientAvecCompteCentralisateur(Guid familleClientId)
        {
            bool result = false;
            // The family is only read at step 3. Earlier steps, and an empty id, always give
            // false. The result is true when the family has a client account filled.
            if (!GuidHelper.IsNullOrEmpty(familleClientId) && EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3)
            {
                var resultFamilleClient = InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(familleClientId);
                if (CheckBusinessResult(resultFamilleClient) && resultFamilleClient.Value != null)
                {
                    if (!StringHelper.IsNullOrEmpty(resultFamilleClient.Value.CompteClient))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        private bool EstFamilleFourAvecCompteCentralisateur(Guid familleFourId)
        {
            bool result = false;
            // Same rule as the client version, but it tests the supplier account of the family.
            if (!GuidHelper.IsNullOrEmpty(familleFourId) && EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3)
            {
                var resultFamilleFour = InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(familleFourId);
                if (CheckBusinessResult(resultFamilleFour) && resultFamilleFour.Value != null)
                {
                    if (!StringHelper.IsNullOrEmpty(resultFamilleFour.Value.CompteFournisseur))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        private void GererInitialisationLanguePrestashop(PrestashopFiltre filtre)
        {
            // Loading the language list doubles as a connection check when an existing Prestashop
            // connector is opened for editing.
            var resultListeLangues = InstanceFor<LangueExterneConnecteurUIService>(LangueExterneConnecteurUIService.DefaultDescription).ChargerListeAvecFiltre(filtre);

            if (!resultListeLangues.IsSuccess)
            {
                // Only unexpected web-service errors are logged, warned about and clear the test
                // flag. Other failures leave EstTestConnexionReussi as it was.
                if (resultListeLangues.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
                {
                    ConnecteurUIRules.AlimenterFichierLogWebServicePrestashop(resultListeLangues);
                    resultListeLangues.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.ErreurConnexionConnecteur, CurrentItem.Connecteur.UpdatingEntity.Code, EnumHelper.GetResourceString(CurrentItem.Connecteur.UpdatingEntity.TypeConnecteur));

                    EstTestConnexionReussi = false;
                }

                // Any failure clears the chosen language without putting the connector into
                // editing, so a language from an unreachable site is not kept.
                CurrentItem.Connecteur.SetValueWithoutEdit(ConnecteurView.CodeLangueExterneProperty, null);

                CheckBusinessResult(resultListeLangues);

                return;
            }

            // A successful load confirms the connection, which enables the language selection.
            EstTestConnexionReussi = true;
        }

        private List<ArticleZoneLibre> GererZonesLibresParamEnvoiArticle(Connecteur connecteur)
        {
            // Returns the article free-field settings, or null when they cannot be loaded.
            // InitialiserConnecteur uses the returned list to build default mappings for
            // duplicates.
            List<ArticleZoneLibre> listeParamZLArticle = null;
            var resultListeParamZLArticle = ArticleInteropServiceProxy.Instance.ChargerParamZoneLibreArticle();
            if (CheckBusinessResult(resultListeParamZLArticle) && resultListeParamZLArticle.Value != null)
            {
                listeParamZLArticle = resultListeParamZLArticle.Value;

                var listeCorrespondanceProprieteArticleConnecteur = new List<CorrespondanceProprieteArticleConnecteur>();
                if (!EnumerableHelper.IsNullOrEmpty(connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur))
                {
                    listeCorrespondanceProprieteArticleConnecteur = connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.ToList();
                }

                // Reset before the test so the flag never keeps a value from a previously loaded
                // connector. It becomes true only when this connector already has mappings.
                EstListeCorrespondanceProprieteArticleConnecteurRemplie = false;

                if (!EnumerableHelper.IsNullOrEmpty(listeCorrespondanceProprieteArticleConnecteur))
                {
                    EstListeCorrespondanceProprieteArticleConnecteurRemplie = true;

                    if (EnumerableHelper.IsNullOrEmpty(resultListeParamZLArticle.Value))
                    {
                        ConnecteurRules.SupprimerToutesZonesLibres(listeCorrespondanceProprieteArticleConnecteur);
                    }
                    else
                    {
                        // With free fields defined, the copied mappings are adjusted to them, and
                        // the connector's list is cleared and refilled so it holds the adjusted
                        // rows.
                        ConnecteurRules.GererAffichageZonesLibres(listeCorrespondanceProprieteArticleConnecteur, resultListeParamZLArticle.Value);

                        connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.Clear();
                        connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.AddRange(listeCorrespondanceProprieteArticleConnecteur);
                    }
                }
            }

            return listeParamZLArticle;
        }
        #endregion METHODES

        #region DEPENDENCES CALCULEES

        /// <summary>
        /// Visibilité du bouton précédent.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        public Visibility VisibiliteBoutonPrecedent
        {
            get
            {
                // Précédent is hidden on the first step and on any value outside steps 1 to 3.
                switch (EtapeFilAriane)
                {
                    case EtapeFilArianeEnum.Etape1:
                        return Visibility.Hidden;
                    case EtapeFilArianeEnum.Etape2:
                        return Visibility.Visible;
                    case EtapeFilArianeEnum.Etape3:
                        return Visibility.Visible;
                    default:
                        return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Visibilité du bouton suivant.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        public Visibility VisibiliteBoutonSuivant
        {
            get
            {
                // Suivant is hidden on the last step and on any value outside steps 1 to 3.
                switch (EtapeFilAriane)
                {
                    case EtapeFilArianeEnum.Etape1:
                        return Visibility.Visible;
                    case EtapeFilArianeEnum.Etape2:
                        return Visibility.Visible;
                    case EtapeFilArianeEnum.Etape3:
                        return Visibility.Hidden;
                    default:
                        return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Visibilité du bouton terminer.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        [DependOn(nameof(EstModificationTemporaire))]
        public Visibility VisibiliteBoutonTerminer
        {
            get
            {
                // A temporary edit never shows Terminer. Otherwise it appears only on step 3.
                if (EstModificationTemporaire)
                {
                    return Visibility.Collapsed;
                }

                if (EtapeFilAriane == EtapeFilArianeEnum.Etape3)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du bouton sauvegarder.
        /// </summary>
        [DependOn(nameof(EstModificationTemporaire))]
        public Visibility VisibiliteBoutonSauvegarder
        {
            get
            {
                // A temporary edit hides Sauvegarder, since Sauvegarder() would not persist
                // anything in that mode.
                if (EstModificationTemporaire)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visibilité du bouton annuler.
        /// </summary>
        [DependOn(nameof(EstModificationTemporaire))]
        public Visibility VisibiliteBoutonAnnuler
        {
            get
            {
                // Annuler is hidden for the same temporary-edit case.
                if (EstModificationTemporaire)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Récupérer le chemin du fichier.
        /// </summary>
        public static string CheminDefaut
        {
            // The program folder combined with the export root folder name. The inner
            // single-argument Path.Combine returns its argument as is.
            get { return Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, Path.Combine(CommonCst.DossierExport.NomDossierRacineExport)); }
        }

        /// <summary>
        /// Est en mode modification.
        /// </summary>
        public bool EstEnModification
        {
            get { return GetValue(EstEnModificationProperty); }
            set { SetValue(EstEnModificationProperty, value); }
        }

        /// <summary>
        /// Est en mode creation.
        /// </summary>
        public bool EstEnCreation
        {
            // Defaults to true, so a module that is never given a connector id stays in creation
            // mode.
            get { return GetValue(EstEnCreationProperty); }
            set { SetValue(EstEnCreationProperty, value); }
        }

        /// <summary>
        /// Est en mode duplication.
        /// </summary>
        public bool EstEnDuplication
        {
            get { return GetValue(EstEnDuplicationProperty); }
            set { SetValue(EstEnDuplicationProperty, value); }
        }

        /// <summary>
        /// Est liste de correspondance des propriétés d'articles remplie.
        /// </summary>
        public bool EstListeCorrespondanceProprieteArticleConnecteurRemplie
        {
            // Set by GererZonesLibresParamEnvoiArticle and read by the mapping view's Initialized
            // handler and by InitialiserConnecteur to avoid building default mappings twice.
            get { return GetValue(EstListeCorrespondanceProprieteArticleConnecteurRemplieProperty); }
            set { SetValue(EstListeCorrespondanceProprieteArticleConnecteurRemplieProperty, value); }
        }

        /// <summary>
        /// Fonctionnalité prévue pour la modification.
        /// </summary>
        [DependOn(nameof(EstEnModification))]
        public RightType ModificationRightType
        {
            // The right type is derived only from EstEnModification through
            // RightTypeHelper.ReadOnlyToRightType, and is recomputed when that flag changes.
            get { return RightTypeHelper.ReadOnlyToRightType(EstEnModification); }
        }

        /// <summary>
        /// Document export déjà enregistré.
        /// </summary>
        public bool EstParamEnvoiDejaEnregistre
        {
            // Lets a duplicate save once, on its first pass into step 3, in ValiderPassageEtape3.
            get { return GetValue(EstParamEnvoiDejaEnregistreProperty); }
            set { SetValue(EstParamEnvoiDejaEnregistreProperty, value); }
        }

        /// <summary>
        /// Document document import déjà enregistré.
        /// </summary>
        public bool EstParamReceptionsDejaEnregistre
        {
            // Once true, Terminer closes without another reception save, and Sauvegarder's
            // CanExecute goes back to requiring an edit.
            get { return GetValue(EstParamReceptionsDejaEnregistreProperty); }
            set { SetValue(EstParamReceptionsDejaEnregistreProperty, value); }
        }

        /// <summary>
        /// Est tout sélectionné.
        /// </summary>
        public bool EstToutSelectionne
        {
            get { return GetValue(EstToutSelectionneProperty); }
            set { SetValue(EstToutSelectionneProperty, value); }
        }

        /// <summary>
        /// Est test de la connexion réussi.
        /// </summary>
        public bool EstTestConnexionReussi
        {
            // Cleared by address or key edits and set by the tests and language loading. At
            // step-control time it is also passed to ConnecteurRules.Controler.
            get { return GetValue(EstTestConnexionReussiProperty); }
            set { SetValue(EstTestConnexionReussiProperty, value); }
        }

        /// <summary>
        /// Est sur une modification temporaire.
        /// </summary>
        public bool EstModificationTemporaire
        {
            // Set only by InitialiserConnecteur on the temporary-edit path. It collapses the save,
            // cancel and finish buttons and turns Sauvegarder() into a no-op.
            get { return GetValue(EstModificationTemporaireProperty); }
            set { SetValue(EstModificationTemporaireProperty, value); }
        }

        /// <summary>
        /// Visibilié du type prestashop.
        /// </summary>
        [DependOn("CurrentItem.Connecteur.TypeConnecteur")]
        public Visibility VisibiliteTypeVersionPrestashop
        {
            get
            {
                // Visible only when a connector exists and its type is Prestashop. Every other
                // case is Collapsed.
                if (CurrentItem != null && CurrentItem.Connecteur != null)
                {
                    if (CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Droits de la sélection des propriétés d'articles.
        /// </summary>
        [DependOn("CurrentItem.Connecteur.TypeConnecteur")]
        [DependOn("CurrentItem.Connecteur.ParamEnvoiArticles.SelectionArticles")]
        public RightType SelectionProprieteArticleRightType
        {
            get
            {
                if (CurrentItem != null && CurrentItem.Connecteur != null)
                {
                    // For Prestashop with the all-articles selection the property selection
                    // becomes Visible instead of Enabled. Every other connector or selection mode
                    // leaves it Enabled.
                    if (CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        if (CurrentItem.Connecteur.ParamEnvoiArticles != null && CurrentItem.Connecteur.ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.TousArticles)
                        {
                            return RightType.Visible;
                        }
                    }
                }

                return RightType.Enabled;
            }
        }

        /// <summary>
        /// Visibilité de la sélection de la langue externe.
        /// </summary>
        [DependOn(nameof(EstTestConnexionReussi))]
        public RightType SelectionLangueExterneRightType
        {
            get
            {
                // The language can only be chosen for a Prestashop connector that has passed a
                // connection test. Otherwise it stays Visible.
                if (CurrentItem != null && CurrentItem.Connecteur != null)
                {
                    if (CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        if (EstTestConnexionReussi)
                        {
                            return RightType.Enabled;
                        }
                    }
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Visibilité de la zone des paramètres des documents.
        /// </summary>
        [DependOn("CurrentItem.Connecteur.TypeConnecteur")]
        public Visibility VisibiliteZoneParamDocuments
        {
            get
            {
                // Reads as import/export module && ((order module && not Karnott) || delivery-note
                // module). For example, a Karnott connector with only the order module hides the
                // zone, while the same connector with the delivery-note module shows it.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport && (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && CurrentItem.Connecteur.TypeConnecteur != TypeConnecteurEnum.Karnott || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité de la zone des paramètres des tiers.
        /// </summary>
        [DependOn("CurrentItem.Connecteur.TypeConnecteur")]
        public Visibility VisibiliteZoneParamTiers
        {
            get
            {
                // Tiers reception settings are shown for every connector type except Karnott.
                return BoolToVisibility(CurrentItem.Connecteur.TypeConnecteur != TypeConnecteurEnum.Karnott);
            }
        }

        /// <summary>
        /// Rights Type la sélection du Type du Document s'il y a 2 usages actifs.
        /// </summary>
        public RightType SelectionTypeDocRightType
        {
            get
            {
                // The document type can only be chosen when both document modules are active. The
                // reception view's Initialized handler forces the type when only one is active.
                if (!InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || !InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)
                {
                    return RightType.Visible;
                }

                return RightType.Enabled;
            }
        }

        /// <summary>
        /// Visibilité du Type du Document Livraison si l'usage actif.
        /// </summary>
        public Visibility VisibiliteTypeDocLivraison
        {
            get
            {
                // The delivery-note option is hidden whenever the delivery-note module is
                // inactive.
                if (!InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }
        #endregion DEPENDENCE CALCULEE

        #region COMMANDES

        #region ANNULERCOMMAND

        /// <summary>
        /// Commande AnnulerCommand.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get { return GetValue(AnnulerCommandProperty); }
        }

        /// <summary>
        /// Propriété AnnulerCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> AnnulerCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(AnnulerCommand), AnnulerCommandProperty_Execute);
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // An unmodified item closes at once. A modified one closes only after the user answers
            // Yes, and its edits are cancelled before the entry form closes and the list form
            // opens.
            if (!e.EntityView.CurrentItem.IsModifying || DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.MessageAnnulation"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                e.EntityView.CancelEdit();
                FermerFenetre();
            }
        }

        #endregion ANNULERCOMMAND

        #region PRECEDENTCOMMAND

        /// <summary>
        /// Commande PrecedentCommand.
        /// </summary>
        public ViewCommand PrecedentCommand
        {
            get { return GetValue(PrecedentCommandProperty); }
        }

        /// <summary>
        /// Propriété PrecedentCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> PrecedentCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(PrecedentCommand), PrecedentCommandProperty_Execute);
        private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // Moves back one step by setting the breadcrumb, so the Changing and Changed handlers
            // run. Step 1 and other values are left unchanged.
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.Etape2:
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Etape1;
                        break;
                    }
                case EtapeFilArianeEnum.Etape3:
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Etape2;
                        break;
                    }
            }
        }

        #endregion PRECEDENTCOMMAND

        #region SUIVANTCOMMAND

        /// <summary>
        /// Commande SuivantCommand.
        /// </summary>
        public ViewCommand SuivantCommand
        {
            get { return GetValue(SuivantCommandProperty); }
        }

        /// <summary>
        /// Propriété SuivantCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> SuivantCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(SuivantCommand), SuivantCommandProperty_Execute);
        private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // Moves forward one step. The Changed handler may save, test or validate and set the
            // breadcrumb back, so the step shown afterwards is not always the one set here.
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.Etape1:
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Etape2;
                        break;
                    }
                case EtapeFilArianeEnum.Etape2:
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Etape3;
                        break;
                    }
            }
        }

        #endregion SUIVANTCOMMAND

        #region SAUVEGARDERCOMMAND

        /// <summary>
        /// Commande SauvegarderCommand.
        /// </summary>
        public ViewCommand SauvegarderCommand
        {
            get { return GetValue(SauvegarderCommandProperty); }
        }

        /// <summary>
        /// Propriété SauvegarderCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> SauvegarderCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(SauvegarderCommand), SauvegarderCommandProperty_Execute, SauvegarderCommandProperty_CanExecute, CanExecuteTrigger.PropertyChanged);
        private static void SauvegarderCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieParamConnecteurModule> e)
        {
            // At step 3, before the reception parameters are saved, the command stays enabled even
            // without pending edits. In any other state it needs an edit in progress. It is
            // re-evaluated on each property change.
            if (e.EntityView.EstParamReceptionsDejaEnregistre || e.EntityView.EtapeCreationConnecteur != EtapeCreationConnecteurEnum.Etape3)
            {
                e.CanExecute = e.EntityView.IsEditing;
                return;
            }

            e.CanExecute = true;
        }

        private static void SauvegarderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // A recordable item goes through the manager's default save. The reception flag is
            // then set only when that save succeeded at step 3.
            if (e.EntityView.IsRecordable)
            {
                var estSauvegarde = e.EntityView.Manager.SaveExecutedDefault(sender);
                // Sets the flag only when SaveExecutedDefault succeeded.
                if (estSauvegarde && e.EntityView.EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3)
                {
                    e.EntityView.EstParamReceptionsDejaEnregistre = true;
                }
            }
            else if (e.EntityView.EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3)
            {
                // A non-recordable item at step 3 gets the reception checks directly. It computes
                // the family flags like Validating and saves through Sauvegarder only when
                // ControlerParamReceptions passes.
                bool estFamilleFourCompteCentraliseur = false;
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId))
                {
                    if (e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId != null)
                    {
                        estFamilleFourCompteCentraliseur = e.EntityView.EstFamilleFourAvecCompteCentralisateur((Guid)e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId);
                    }
                }

                bool estFamilleClientCompteCentraliseur = false;
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Connecteur.UpdatingEntity.ParamReceptionTiers.FamilleClientId))
                {
                    estFamilleClientCompteCentraliseur = e.EntityView.EstFamilleClientAvecCompteCentralisateur(e.EntityView.CurrentItem.Connecteur.UpdatingEntity.ParamReceptionTiers.FamilleClientId);
                }

                if (e.EntityView.CheckBusinessResult(ConnecteurRules.ControlerParamReceptions(e.EntityView.CurrentItem.Connecteur.UpdatingEntity, InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive, estFamilleClientCompteCentraliseur, estFamilleFourCompteCentraliseur, InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient, InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)))
                {
                    var result = e.EntityView.Sauvegarder();
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        // Marks the reception parameters as saved, which enables closing through
                        // Terminer.
                        e.EntityView.EstParamReceptionsDejaEnregistre = true;
                    }
                }
            }
        }
        #endregion SAUVEGARDERCOMMAND

        #region TERMINERCOMMAND

        /// <summary>
        /// Commande TerminerCommand.
        /// </summary>
        public ViewCommand TerminerCommand
        {
            get { return GetValue(TerminerCommandProperty); }
        }

        /// <summary>
        /// Propriété TerminerCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> TerminerCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(TerminerCommand), TerminerCommandProperty_Execute);
        private static void TerminerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // A recordable item is saved through the manager, and the window closes only if that
            // save succeeded.
            if (e.EntityView.IsRecordable)
            {
                if (e.EntityView.Manager.SaveExecutedDefault(sender))
                {
                    FermerFenetre();
                }
            }
            else if (e.EntityView.EtapeCreationConnecteur == EtapeCreationConnecteurEnum.Etape3 && !e.EntityView.EstParamReceptionsDejaEnregistre)
            {
                bool estFamilleFourCompteCentraliseur = false;
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId))
                {
                    if (e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId != null)
                    {
                        estFamilleFourCompteCentraliseur = e.EntityView.EstFamilleFourAvecCompteCentralisateur((Guid)e.EntityView.CurrentItem.Connecteur.ParamReceptionTiers.FamilleFournisseurId);
                    }
                }

                bool estFamilleClientCompteCentraliseur = false;
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Connecteur.UpdatingEntity.ParamReceptionTiers.FamilleClientId))
                {
                    estFamilleClientCompteCentraliseur = e.EntityView.EstFamilleClientAvecCompteCentralisateur(e.EntityView.CurrentItem.Connecteur.UpdatingEntity.ParamReceptionTiers.FamilleClientId);
                }

                if (e.EntityView.CheckBusinessResult(ConnecteurRules.ControlerParamReceptions(e.EntityView.CurrentItem.Connecteur.UpdatingEntity, InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive, estFamilleClientCompteCentraliseur, estFamilleFourCompteCentraliseur, InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurClient, InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif || InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)))
                {
                    var result = e.EntityView.Sauvegarder();
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        e.EntityView.EstParamReceptionsDejaEnregistre = true;
                    }
                }
            }

            // Closes whenever the reception parameters have been saved, including by an earlier
            // Sauvegarder. A failed check keeps the window open.
            if (e.EntityView.EstParamReceptionsDejaEnregistre)
            {
                FermerFenetre();
            }
        }
        #endregion TERMINERCOMMAND

        #region RECHERCHERFICHIERCOMMAND

        /// <summary>
        /// Commande RechercherFichierCommand.
        /// </summary>
        public ViewCommand RechercherFichierCommand
        {
            get { return GetValue(RechercherFichierCommandProperty); }
        }

        /// <summary>
        /// Propriété RechercherFichierCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> RechercherFichierCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(RechercherFichierCommand), RechercherFichierCommandProperty_Execute);
        private static void RechercherFichierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            using (FolderBrowserDialog folder = new FolderBrowserDialog())
            {
                // The folder dialog opens on the export root folder.
                if (CheminDefaut != null)
                {
                    folder.SelectedPath = CheminDefaut;
                }

                if (folder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The connector is put into editing before the path is assigned, so the change
                    // belongs to an edit session.
                    if (!e.EntityView.CurrentItem.Connecteur.IsEditing)
                    {
                        e.EntityView.CurrentItem.Connecteur.BeginEdit();
                    }

                    // Only an existing directory is accepted. The command parameter "Export" or
                    // "Import" picks the target path, and any other parameter changes nothing.
                    if (!string.IsNullOrEmpty(folder.SelectedPath) && Directory.Exists(folder.SelectedPath))
                    {
                        if (e.Parameter.ToString() == "Export")
                        {
                            e.EntityView.CurrentItem.Connecteur.CheminExport = folder.SelectedPath;
                        }
                        else if (e.Parameter.ToString() == "Import")
                        {
                            e.EntityView.CurrentItem.Connecteur.CheminImport = folder.SelectedPath;
                        }
                    }
                }
            }
        }
        #endregion RECHERCHERFICHIERCOMMAND

        #region TESTCONNEXIONCOMMAND

        /// <summary>
        /// Commande TestConnexionCommand.
        /// </summary>
        public ViewCommand TestConnexionCommand
        {
            get { return GetValue(TestConnexionCommandProperty); }
        }

        /// <summary>
        /// Propriété TestConnexionCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> TestConnexionCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(TestConnexionCommand), TestConnexionCommandProperty_Execute);
        private static void TestConnexionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // Without a connector type there is nothing to test. The command returns without
            // saving.
            if (e.EntityView.CurrentItem.Connecteur?.TypeConnecteur == null)
            {
                return;
            }

            // Only connectors in Distant mode are tested. Other modes do nothing.
            if (e.EntityView.CurrentItem.Connecteur.ModeCommunication == ModeCommunicationConnecteurEnum.Distant)
            {
                var typeConnecteur = (TypeConnecteurEnum)e.EntityView.CurrentItem.Connecteur.TypeConnecteur;

                // The item is saved first, and the test runs only when that save succeeds. A
                // failed test shows the generic failure message after any business errors from the
                // test itself.
                if (e.EntityView.Manager.SaveExecutedDefault(null))
                {
                    if (e.EntityView.EffectuerTestConnexion(typeConnecteur))
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.TestConnexionOk"), MessageBoxButton.OK);
                    }
                    else
                    {
                        AfficherMessageEchecTestConnexion();
                    }
                }
            }
        }
        #endregion TESTCONNEXIONCOMMAND

        #region SUPPRIMERCORRESPONDANCE

        /// <summary>
        /// Commande SupprimerCorrespondancesCommand.
        /// </summary>
        public ViewCommand SupprimerCorrespondancesCommand
        {
            get { return GetValue(SupprimerCorrespondancesCommandProperty); }
        }

        /// <summary>
        /// Propriété SupprimerCorrespondancesCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> SupprimerCorrespondancesCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(SupprimerCorrespondancesCommand), SupprimerCorrespondancesCommandProperty_Execute);
        private static void SupprimerCorrespondancesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // Clears the external property of every mapping except RefInterneArticle, each inside
            // its own edit. Selection flags are left untouched.
            foreach (var correspondance in e.EntityView.CurrentItem.Connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
            {
                if (correspondance.ProprieteArticleConnecteur != ProprieteArticleConnecteurEnum.RefInterneArticle)
                {
                    correspondance.BeginEdit();
                    correspondance.ProprieteArticleExterneConnecteur = null;
                    correspondance.EndEdit();
                }
            }
        }
        #endregion SUPPRIMERCORRESPONDANCE

        #region ENSAVOIRPLUSCLE

        /// <summary>
        /// Commande EnSavoirPlusCleCommand.
        /// </summary>
        public ViewCommand EnSavoirPlusCleCommand
        {
            get { return GetValue(EnSavoirPlusCleCommandProperty); }
        }

        /// <summary>
        /// Propriété EnSavoirPlusCleCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> EnSavoirPlusCleCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(EnSavoirPlusCleCommand), EnSavoirPlusCleCommandProperty_Execute);
        private static void EnSavoirPlusCleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            // Prestashop opens contextual help about the key and Karnott shows a message box.
            // Other types do nothing.
            switch (e.EntityView.CurrentItem.Connecteur.TypeConnecteur)
            {
                case TypeConnecteurEnum.Prestashop:
                    AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.CleConnecteur);
                    break;
                case TypeConnecteurEnum.Karnott:
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamConnecteurForm.AideKarnott"), MessageBoxButton.OK);
                    break;
            }
        }
        #endregion ENSAVOIRPLUSCLE

        #region OUVRIRSITEWEBCOMMAND

        /// <summary>
        /// Commande OuvrirSiteWebCommand.
        /// </summary>
        public ViewCommand OuvrirSiteWebCommand
        {
            get { return GetValue(OuvrirSiteWebCommandProperty); }
        }

        /// <summary>
        /// Propriété OuvrirSiteWebCommand.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamConnecteurModule> OuvrirSiteWebCommandProperty = new ViewCommandProperty<SaisieParamConnecteurModule>(
            nameof(OuvrirSiteWebCommand), OuvrirSiteWebCommandProperty_Execute);

        private static void OuvrirSiteWebCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConnecteurModule> e)
        {
            try
            {
                // Blank addresses are ignored. Otherwise the address passes through
                // StringHelperGc.RetournerUrlValide before being opened.
                if (!String.IsNullOrWhiteSpace(e.EntityView.CurrentItem.Connecteur.AdresseSiteWeb))
                {
                    Process.Start(StringHelperGc.RetournerUrlValide(e.EntityView.CurrentItem.Connecteur.AdresseSiteWeb));
                }
            }
            catch (Win32Exception exception)
            {
                // A Win32Exception from Process.Start is only traced, so a failure to open the
                // browser does not reach the user.
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Ouverture site web depuis la saisie de tiers : {0}", exception.Message), default(TraceLevel));
            }
        }
        #endregion OUVRIRSITEWEBCOMMAND

        #endregion COMMANDES

        #region DROITS

        /// <summary>
        /// Code de la fonctionnalité de création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurCreation; }
        }

        /// <summary>
        /// Code de la fonctionnalité de modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurModification; }
        }

        /// <summary>
        /// Code de la fonctionnalité de suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurSuppression; }
        }

        /// <summary>
        /// Code de la fonctionnalité de consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurConsultation; }
        }

        #endregion DROITS

        #endregion MODULE

        #region PROPRIETES DE VUE

        /// <summary>
        /// Propriete pour récupérer l'etape de filAriane.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, EtapeFilArianeEnum> EtapeFilArianeProperty = new ViewValueProperty<SaisieParamConnecteurModule, EtapeFilArianeEnum>(
            nameof(EtapeFilAriane));
        /// <summary>
        /// Etape du fil d'Ariane.
        /// </summary>
        public EtapeFilArianeEnum EtapeFilAriane
        {
            // Left at the enum's default until InitialiserConnecteur or the Initialized handler
            // sets it. Setting it raises the Changing and Changed handlers.
            get { return GetValue(EtapeFilArianeProperty); }
            set { SetValue(EtapeFilArianeProperty, value); }
        }

        /// <summary>
        /// Propriete pour récupérer l'etape de creation du Connecteur.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, EtapeCreationConnecteurEnum> EtapeCreationConnecteurProperty = new ViewValueProperty<SaisieParamConnecteurModule, EtapeCreationConnecteurEnum>(
            nameof(EtapeCreationConnecteur), defaultValue: EtapeCreationConnecteurEnum.Etape1);
        /// <summary>
        /// Etape creation Connecteur.
        /// </summary>
        public EtapeCreationConnecteurEnum EtapeCreationConnecteur
        {
            // Defaults to Etape1. Changed only through ChangerEtapeCreation and the explicit
            // step-1 resets, so it trails the breadcrumb until the Changed handler finishes.
            get { return GetValue(EtapeCreationConnecteurProperty); }
            set { SetValue(EtapeCreationConnecteurProperty, value); }
        }

        /// <summary>
        /// Propriete pour récupérer si le Connecteur est en modification.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstEnModificationProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstEnModification));

        /// <summary>
        /// Propriete pour récupérer si le Connecteur est en creation.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstEnCreationProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstEnCreation), defaultValue: true);

        /// <summary>
        /// Propriete pour récupérer si le Connecteur est en dupliation.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstEnDuplicationProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstEnDuplication), defaultValue: false);

        /// <summary>
        /// Propriete pour savoir si la liste de correspondance des proprietes d'articles avec les proprietes du connecteur est remplie.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstListeCorrespondanceProprieteArticleConnecteurRemplieProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstListeCorrespondanceProprieteArticleConnecteurRemplie));

        /// <summary>
        /// Propriete pour savoir si les parametres export des documents sont déja enregistrés.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstParamEnvoiDejaEnregistreProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstParamEnvoiDejaEnregistre), defaultValue: false);

        /// <summary>
        /// Propriete pour savoir si les parametres import des documents sont déja enregistrés.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstParamReceptionsDejaEnregistreProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstParamReceptionsDejaEnregistre), defaultValue: false);

        /// <summary>
        /// Propriete pour savoir si tout est sélectionné pour la sélection des articles.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstToutSelectionneProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstToutSelectionne), defaultValue: false);

        /// <summary>
        /// Propriete pour savoir si sur test de la connexion réussi.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstTestConnexionReussiProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstTestConnexionReussi));

        /// <summary>
        /// Propriete pour savoir si la saisie est une modification temporaire.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamConnecteurModule, bool> EstModificationTemporaireProperty = new ViewValueProperty<SaisieParamConnecteurModule, bool>(
            nameof(EstModificationTemporaire));
        #endregion
    }
}
