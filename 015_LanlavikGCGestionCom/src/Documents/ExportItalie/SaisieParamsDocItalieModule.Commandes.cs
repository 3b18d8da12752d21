/*
 * Command handlers for a module that edits the parameters used to export documents to Italy, all
 * working through the module reached as e.EntityView and its current ParamsDocItalie. Saving
 * depends on the current creation step: the VAT list is fetched first, then rules are checked,
 * then the service is called, and finally the in-memory VAT list is updated. Other handlers reload
 * the client parameters, load documents under a two-step progress dialog, apply one chosen action
 * to every document row, reset the document filter, and start a folder search. The lists held on
 * the view (clients, documents, VAT in base) are shared state that several handlers clear and
 * refill, so the order of steps in each handler matters.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Validation;
    using Lanlavik.Data.Validation.Description;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.Common.Validation;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Rules;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
#pragma warning disable 436

    public partial class SaisieParamsDocItalieModule : Lanlavik.GC.Common.UIItemModuleGC<ParamsDocItalieUI, Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        #region Méthodes privées

        private static void SauvegarderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            Wait.ShowWaitStatus();
            // The object to save is built from the current parameters for the active step before
            // any check, so the rule control and the service call below both receive the same
            // instance.
            ParamsDocItalie paramsDocItalieASauvegarder = RecupererElementParamDocItalieASauvegarder(e.EntityView.CurrentItem.ParamsDocItalie, e.EntityView.EtapeCreationParamDocItalie);
            // Only the CreationTVA step replaces this freshly constructed result with the
            // companies' VAT list; for every other step this initial result is what
            // CheckBusinessResult sees and what businessResult.Value passes to the rule control.
            BusinessResult<List<TaxeValeurAjoutee>> businessResult = new BusinessResult<List<TaxeValeurAjoutee>>();
            if (e.EntityView.EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.CreationTVA)
            {
                businessResult = e.EntityView.DonnerListeTVASocietesPourExportItalie(e.EntityView.CurrentItem.ParamsDocItalie.UpdatingEntity.ListeParamDocItalieSociete);
            }

            if (e.EntityView.CheckBusinessResult(businessResult))
            {
                // The CreationMandataire step skips ParamsDocItalieRules.Controler entirely; every
                // other step must pass it, with the VAT list fetched above and the parameter lists
                // to configure from the view.
                if (e.EntityView.EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.CreationMandataire 
                    || e.EntityView.CheckBusinessResult(ParamsDocItalieRules.Controler(paramsDocItalieASauvegarder, e.EntityView.EtapeCreationParamDocItalie, e.EntityView.ListeMandataireAParametrer, e.EntityView.ListeSocieteAParametrer, e.EntityView.ListeClientAParametrer, e.EntityView.ListeArticleCommentaireAParametrer, e.EntityView.ListeTaxeAParametrer, businessResult.Value, false)))
                {
                    // For the mandataire step, a non-empty mandataire list on the current item is
                    // cleared after the object to save was built and before the service call.
                    if (e.EntityView.EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.CreationMandataire &&
                        !e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire.IsNullOrEmpty())
                    {
                        e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire.Clear();
                    }

                    // Nothing below runs unless the service save for this step reports success, so
                    // a failed save leaves ListeParamDocItalieTVAEnBase untouched.
                    if (e.EntityView.CheckBusinessResult(ServiceProviderHelper<IParamsDocItalieService>.Instance.SauverParamsDocItalie(paramsDocItalieASauvegarder, e.EntityView.EtapeCreationParamDocItalie, true)))
                    {
                        if (e.EntityView.EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.CreationTVA)
                        {
                            // Rows with the same company and VAT code are removed before the saved
                            // rows are appended, so re-saving does not duplicate them; codes are
                            // matched ignoring case, e.g. a stored (S1, "t20") is replaced by a
                            // saved (S1, "T20").
                            e.EntityView.ListeParamDocItalieTVAEnBase.RemoveAll(tva => paramsDocItalieASauvegarder.ListParamDocItalieTVA.Any(tvaParam => tvaParam.SocieteId.IsEqual(tva.SocieteId) && string.Equals(tvaParam.CodeTVA, tva.CodeTVA, StringComparison.OrdinalIgnoreCase)));
                            e.EntityView.ListeParamDocItalieTVAEnBase.AddRange(paramsDocItalieASauvegarder.ListParamDocItalieTVA);
                        }
                    }
                }
            }
        }

        #region Commandes

        /// <summary>
        /// Permet de retourner la Command pour l'action Actualiser.
        /// </summary>
        public ViewCommand ActualiserCommand
        {
            // Reads the command registered under ActualiserCommandProperty; the other command
            // properties below follow the same pattern.
            get { return GetValue(ActualiserCommandProperty); }
        } // ActualiserCommand

        private static void ActualiserCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // Pending edits are saved first, and only when the module, the current item and its
            // parameters are all recordable, so the reload that follows does not discard them.
            if (e.EntityView.IsRecordable && e.EntityView.CurrentItem.IsRecordable && e.EntityView.CurrentItem.ParamsDocItalie.IsRecordable)
            {
                e.EntityView.Manager.SaveExecutedDefault(sender);
            }

            e.EntityView.ListeClientAParametrer.Clear();
            // The client list cache is invalidated before ChargerListeClient so the list is
            // rebuilt from fresh data rather than from cached entries.
            e.EntityView.InstanceFor<ClientListeUIService>().InvaliderCache();
            e.EntityView.ChargerListeClient();

            // The stored client parameters are requested by the id of the parameter set held in
            // UpdatingEntity.
            BusinessResult<List<ParamDocItalieClient>> businessResult = ServiceProviderHelper<IParamsDocItalieService>.Instance.ChargerParamsDocItalieClient(e.EntityView.CurrentItem.UpdatingEntity.ParamsDocItalie.Id);
            // Existing client rows are replaced only when the call succeeds and returns at least
            // one row; an empty or failed result keeps the current rows.
            if (e.EntityView.CheckBusinessResult(businessResult) && !businessResult.Value.IsNullOrEmpty())
            {
                e.EntityView.CurrentEntity.ParamsDocItalie.ListeParamDocItalieClient.Clear();
                e.EntityView.InitialiserParamDocItalieClient(businessResult.Value);                
            }

            // Sorting runs in every case, including when no client parameters were reloaded.
            e.EntityView.CurrentItem.ParamsDocItalie.TrierParamClient();
        }
        #endregion

        #region FilterListeDocumentCommand

        /// <summary>
        /// Permet de retourner la Command pour l'action FilterListeDocument.
        /// </summary>
        public ViewCommand FilterListeDocumentCommand
        {
            get { return GetValue(FilterListeDocumentCommandProperty); }
        }

        private static void FilterListeDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // Documents can only be loaded once a current fiscal year exists; otherwise a business
            // error is raised and nothing is loaded.
            if (e.EntityView.ExerciceCourant != null)
            {
                Wait.ShowWaitStatus();
                Wait progressBar = new Wait();
                // Two steps match the two ProgressOne calls: one after loading the documents and
                // one after initialising the document parameters.
                int nbEtapes = 2;
                string msgInfo = ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ChargementDocumentEnCours");

                progressBar.Start(default(WaitDialogMode), default(WaitOptions), nbEtapes, msgInfo, msgInfo);
                try
                {
                    BusinessResult businessChargerListeDocument = e.EntityView.ChargerListeDocument();
                    progressBar.ProgressOne();

                    if (e.EntityView.CheckBusinessResult(businessChargerListeDocument))
                    {
                        // Rows are initialised from ListeParamDocItalieDocumentEnBase only when
                        // loading succeeded; the second progress step is still counted either way.
                        e.EntityView.InitialiserParamDocItalieDocument(e.EntityView.ListeParamDocItalieDocumentEnBase);
                    }

                    progressBar.ProgressOne();
                }
                finally
                {
                    // Stopping in finally closes the progress dialog even if loading or
                    // initialisation throws.
                    progressBar.Stop();
                }
            }
            else
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.ParamDocItalie.AucunExerciceDisponible, BusinessErrorResGestionCom.ParamDocItalie.AucunExerciceDisponible);
            }
        }

        #endregion

        #region AttribuerActionParDefaut
        public ViewCommand AttribuerActionParDefautCommand
        {
            get { return GetValue(AttribuerActionParDefautCommandProperty); }
        }

        private static void AttribuerActionParDefautCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            ChoixParamDocItalieDocumentActionForm choixParamDocItalieDocumentActionForm = UIFormProxy<ChoixParamDocItalieDocumentActionFormProxy>.Instance.GetInstance() as ChoixParamDocItalieDocumentActionForm;
            // The bulk change is applied only when the dialog is confirmed with OK.
            if (choixParamDocItalieDocumentActionForm.ShowDialog() == Lanlavik.Windows.DialogResult.OK)
            {
                ParamDocItalieDocument paramDocItalieDocumentSave = null;
                if (e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem != null)
                {
                    // A snapshot of the selected row's document id, type to generate and action is
                    // kept so its type can be restored after the bulk update.
                    paramDocItalieDocumentSave = new ParamDocItalieDocument
                    {
                        DocumentId = e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.DocumentId,
                        TypeDocAGenerer = e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.TypeDocAGenerer,
                        ActionARealiser = e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.ActionARealiser,
                    };

                    // The pending edit on the selected row is cancelled before every row is
                    // rewritten below.
                    e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.CancelEdit();
                }

                foreach (ParamDocItalieDocument paramDocItalieDocument in e.EntityView.CurrentEntity.ParamsDocItalie.ListeParamDocItalieDocument)
                {
                    // Rows set to NePasGenerer keep their action and all other fields.
                    if (paramDocItalieDocument.ActionARealiser != ITATypeActionARealiserEnum.NePasGenerer)
                    {                        
                        ITATypeActionARealiserEnum? actionARealiserInitial = paramDocItalieDocument.ActionARealiser;
                        paramDocItalieDocument.ActionARealiser = choixParamDocItalieDocumentActionForm.ActionARealiserParDefaut;
                        DocumentListe docListe = e.EntityView.ListeDocumentAParametrer.FirstOrDefault(x => x.Id.IsEqual(paramDocItalieDocument.DocumentId));
                        // The type to generate is recomputed from the source document's type and
                        // the newly applied action.
                        paramDocItalieDocument.TypeDocAGenerer = ParamsDocItalieRules.MettreAJourDocumentActionModifiee(docListe.TypeDocument, paramDocItalieDocument.ActionARealiser);
                        // EstAGenerer is recalculated only when it was false or the type is
                        // DocumentFactice; it becomes true only for a non-factice type whose
                        // action really changed. Example: a row with EstAGenerer false moved from
                        // one action to another with a non-factice type becomes true, and if its
                        // action was already the default it becomes false.
                        if (!paramDocItalieDocument.EstAGenerer || paramDocItalieDocument.TypeDocAGenerer == ITATypeDocumentAGenererEnum.DocumentFactice)
                        {
                            paramDocItalieDocument.EstAGenerer = paramDocItalieDocument.TypeDocAGenerer != ITATypeDocumentAGenererEnum.DocumentFactice 
                                                                 && actionARealiserInitial != paramDocItalieDocument.ActionARealiser;
                        }
                    }
                }

                // When the selected row and its snapshot both have a non-factice type, the row is
                // reopened for editing and given back its previous type to generate, overriding
                // the value just recomputed for it.
                if (e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem != null 
                    && e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.TypeDocAGenerer != ITATypeDocumentAGenererEnum.DocumentFactice
                    && paramDocItalieDocumentSave != null)
                {
                    if (paramDocItalieDocumentSave.TypeDocAGenerer != ITATypeDocumentAGenererEnum.DocumentFactice)
                    {
                        e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.BeginEdit();
                        e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.CurrentItem.TypeDocAGenerer = paramDocItalieDocumentSave.TypeDocAGenerer;
                    }
                }

                e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Refresh();
                // The list is left in edit mode after the refresh so the bulk changes remain part
                // of the pending edit.
                if (!e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.IsEditing)
                {
                    e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.BeginEdit();
                }
            }
        }
        #endregion

        #region AnnulerFilterListeDocument

        /// <summary>
        /// Permet de retourner la Command pour l'action AnnulerFilterListeDocument.
        /// </summary>
        public ViewCommand AnnulerFilterListeDocumentCommand
        {
            get { return GetValue(AnnulerFilterListeDocumentCommandProperty); }
        } // AnnulerFilterListeDocumentCommand

        private static void AnnulerFilterListeDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // The filter is put in edit mode before its fields are reset, if it is not already
            // editing.
            if (!e.EntityView.CurrentItem.ParamDocItalieDocumentFilter.IsEditing)
            {
                e.EntityView.CurrentItem.ParamDocItalieDocumentFilter.BeginEdit();
            }

            e.EntityView.CurrentItem.ParamDocItalieDocumentFilter.DtDebut = null;
            e.EntityView.CurrentItem.ParamDocItalieDocumentFilter.DtFin = null;
            e.EntityView.CurrentItem.ParamDocItalieDocumentFilter.InclureDocumentsTraites = false;
            // Both the entity's and the item's document lists are cleared so no rows loaded under
            // the old filter remain.
            e.EntityView.CurrentEntity.ParamsDocItalie.ListeParamDocItalieDocument.Clear();
            e.EntityView.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Clear();
        }


        #endregion

        #endregion

        #region ChargementDossier

        #region ChoixCheminDestination
        /// <summary>
        /// Permet de retourner la Command pour l'action ChoixCheminDestinationCommand.
        /// </summary>
        public ViewCommand ChoixCheminDestinationCommand
        {
            get { return GetValue(ChoixCheminDestinationCommandProperty); }
        } // ChoixCheminDestinationCommand

        private static void ChoixCheminDestinationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // Choosing the destination folder is handed off entirely to RechercherDossier on the
            // module.
            e.EntityView.RechercherDossier();            
        }
        #endregion
        #endregion
    }
}

#pragma warning restore 436
