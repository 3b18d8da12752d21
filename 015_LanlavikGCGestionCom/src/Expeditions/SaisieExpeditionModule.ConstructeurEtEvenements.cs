/*
 * Wires the expedition entry module to manager, view-property, notifier and list events in its
 * constructor, then reacts to them. After a save it reloads the current documents' data and copies
 * the refreshed colis and palette identities into the displayed rows. When documents are removed
 * from the expedition, it warns about palette moves, breaks the affected palettisations and
 * removes the matching transport, colisage and unpalletised lines. Sorting or grouping the
 * document list only raises _doitRafraichirTriColisage. ListeDocumentSupprime gathers the ids
 * removed during an edit and is emptied when that edit is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaisieExpeditionModule"/> class.
        /// </summary>
        public SaisieExpeditionModule()
            : base(true)
        {
            // The properties and instances reached through the type names ExpeditionUIView,
            // SelectionExpeditionUIView and SelectionDocumentIdView are static, so these
            // subscriptions are not tied to a particular item; each handler works on CurrentItem
            // as it is when the handler runs.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;
            ExpeditionUIView.ExpeditionUIViewInstance.Initialized += ExpeditionUIViewInstance_Initialized;
            ExpeditionUIView.ExpeditionUIViewInstance.SetDefaultValues += ExpeditionUIViewInstance_SetDefaultValues;
            ExpeditionUIView.OngletSelectionneProperty.Changed += OngletSelectionneProperty_Changed;
            ExpeditionUIView.VoirDetailDocProperty.Changed += VoirDetailDocProperty_Changed;
            SelectionExpeditionUIView.UnDocumentSelectionneProperty.Changed += UnDocumentSelectionneProperty_Changed;
            ExpeditionUIView.DtExpeditionProperty.Changed += DtExpeditionProperty_Changed;
            NrExpedProperty.Changed += NrExpedProperty_Changed;
            NrExpedProperty.Changing += NrExpedProperty_Changing;
            ExpeditionUIView.ExpeditionUIViewInstance.PropertiesChanged += ExpeditionUIViewInstance_PropertiesChanged;

            // ListeDocumentSupprime is filled in DocumentsProperty_DeleteItems and emptied in
            // CancelEditInternal, so it must exist before any document can be removed.
            InstanceFor<UINotifier<CurrentDocumentChangedEventArgs>>(CurrentDocumentChangedEventArgs.CurrentDocumentChangedNotifierDescription).Notified += SaisieExpeditionModule_Notified;
            ListeDocumentIdNotifie = new List<Guid>();
            ListeDocumentSupprime = new List<Guid>();

            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            Manager.PreviewCommandExecuted += Manager_PreviewCommandExecuted;

            // The preview handler can stop a removal by setting Handled after a No answer; the
            // delete handler removes the lines that depend on each removed document.
            ExpeditionUIView.DocumentsProperty.DeleteItems += DocumentsProperty_DeleteItems;
            ExpeditionUIView.DocumentsProperty.PreviewDeleteItems += DocumentsProperty_PreviewDeleteItems;

            EstPremiereOuverturePalet = true;
            EstPremiereOuvertureColisage = true;

            // Sorting or grouping the document list does not reorder colisage here; it only sets
            // _doitRafraichirTriColisage for later processing.
            ExpeditionUIView.DocumentsProperty.SortDescriptionsChanged += DocumentsProperty_SortDescriptionsChanged;
            ExpeditionUIView.DocumentsProperty.GroupDescriptionsChanged += DocumentsProperty_GroupDescriptionsChanged;

            SelectionDocumentIdView.SelectionDocumentIdViewInstance.Initialized += SelectionDocumentIdViewInstance_Initialized;

            ExpeditionUIView.ColisNonPalettisesProperty.GroupDescriptionsChanged += ColisNonPalettisesProperty_GroupDescriptionsChanged;

        }

        /// <summary>
        /// Acts only for copy and paste-to-Excel commands that can execute while the colisage view
        /// shows exactly one filtered row; with zero or two filtered rows the current position is
        /// left unchanged.
        /// </summary>
        void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
        {
             if(e.Command == UIModuleManager.PasteInExcelCommand || 
                e.Command == UIModuleManager.CopyCommand)
             {
                 if (e.CanExecute && CurrentItem.ColisageUI.FilteredCount == 1)
                 {
                     // CurrentPosition doit être à -1 pour que la copie se fasse correctement
                     CurrentItem.ColisageUI.MoveCurrentToPosition(-1);
                 }
             }
        }

        /// <summary>
        /// Requests one run of TraiterDocumentsModifies, which the PropertiesChanged handler
        /// consumes and then clears.
        /// </summary>
        private bool DoitTraiterDocumentsModifies { get; set; }

        private void ExpeditionUIViewInstance_PropertiesChanged(object sender, EntityInstancePropertyBaseEventArgs<ExpeditionUI, ExpeditionUIView> e)
        {
            // The flag is cleared only after the call, so if TraiterDocumentsModifies throws, the
            // flag stays true and the processing is tried again on the next notification.
            if (DoitTraiterDocumentsModifies)
            {
                TraiterDocumentsModifies();
                DoitTraiterDocumentsModifies = false;
            }
        }

        private void ColisNonPalettisesProperty_GroupDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<ColisageUIView> e)
        {
            // Regrouping the unpalletised colis recomputes their row colours from
            // CurrentItem.ColisNonPalettises.
            MiseAJourCouleursLignesColisage(CurrentItem.ColisNonPalettises);
        }

        void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            /* Cet appel permet après la sauvegarde du colis de rafraichir la zone SSCC avec les palettes créees par la sauvegarde */
            if (CurrentItem != null && CurrentEntity != null)
            {
                // Nothing is reloaded unless the entity has at least one palettisation or colisage
                // row, the item has a number, and either some palettisation already holds palette
                // identities or _doitRafraichirPourSSCC was set.
                if (CurrentEntity.PalettisationsUI.Count > 0 || CurrentEntity.ColisageUI.Count > 0)
                {
                    // The outer finally clears _doitRafraichirPourSSCC and
                    // EstEnRafraichissementPourSSCC even when the reload is skipped or throws, so
                    // a requested SSCC refresh applies to one save only.
                    try
                    {
                        // On passe la propriété EstEnRafraichissementPourSSCC pour éviter de recalculer les totaux à chaque rechargement de la grille
                        CurrentItem.EstEnRafraichissementPourSSCC = true;

                        // On rafraichit seulement s'il y a des palettes
                        // ou si on a déjà rafraichit au moins une fois pour palettisation colis qd onglet sscc inactif (mode appli desktop)
                        if (CurrentItem.Nr != null && (CurrentItem.PalettisationsUI.Any(palUI => palUI.PalettesIdentites.Count > 0) || _doitRafraichirPourSSCC))
                        {
                            // The inner finally stops the wait indicator even if the reload
                            // throws.
                            var wait = new Wait();
                            wait.Start();

                            try
                            {
                                var result = new BusinessResult();
                                // Reloads data for the ids of every document now in the item; both
                                // out values are discarded, and only the ColisageUI and
                                // PalettisationsUI of the result are used.
                                var listeSelectionDocumentExpRafraichie = ChargerExpeditionSelonDocumentsId(CurrentItem.Documents.Select(doc => doc.DocumentId).ToList(), result, out _, out _);

                                // If the reload returns null or the BusinessResult reports
                                // failure, the displayed rows keep their current identities.
                                if (listeSelectionDocumentExpRafraichie != null && result.IsSuccess)
                                {
                                    foreach (var colisageUI in listeSelectionDocumentExpRafraichie.ColisageUI)
                                    {
                                        // Only first colisage lines carry identities to copy. Each
                                        // one is matched to a displayed row that is also a first
                                        // line with the same ColisageId, and the search stops at
                                        // the first match.
                                        if (colisageUI.EstPremiereLigneColisage)
                                        {
                                            foreach (var colisageUIView in CurrentItem.ColisageUI)
                                            {
                                                // Rows whose EstPremiereLigneColisage is null are
                                                // never matched.
                                                if (colisageUIView.EstPremiereLigneColisage.HasValue)
                                                {
                                                    if (colisageUIView.EstPremiereLigneColisage.Value && colisageUIView.ColisageId.IsEqual(colisageUI.ColisageId))
                                                    {
                                                        // A pending edit on the identity view is ended
                                                        // before the entity list is replaced, and Refresh
                                                        // afterwards makes the view show the new identities.
                                                        if (colisageUIView.ColisIdentites.IsEditing)
                                                            colisageUIView.ColisIdentites.EndEdit();

                                                        colisageUIView.Entity.ColisIdentites.Clear();
                                                        colisageUIView.Entity.ColisIdentites.AddRange(colisageUI.ColisIdentites);
                                                        colisageUIView.ColisIdentites.Refresh();
                                                        // EstSSCCActif is inverted once per updated row, so
                                                        // the property changes value each time; for example,
                                                        // two updated rows leave it at its starting value.
                                                        CurrentItem.EstSSCCActif = !CurrentItem.EstSSCCActif;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Palettisations are matched by PaletteId alone, and their
                                    // palette identities are replaced the same way as colis
                                    // identities.
                                    foreach (var palettisationUI in listeSelectionDocumentExpRafraichie.PalettisationsUI)
                                    {
                                        foreach (var palettisationUIView in CurrentItem.PalettisationsUI)
                                        {
                                            if (palettisationUI.PaletteId.IsEqual(palettisationUIView.PaletteId))
                                            {
                                                if (palettisationUIView.PalettesIdentites.IsEditing)
                                                    palettisationUIView.PalettesIdentites.EndEdit();

                                                palettisationUIView.Entity.PalettesIdentites.Clear();
                                                palettisationUIView.Entity.PalettesIdentites.AddRange(palettisationUI.PalettesIdentites);
                                                palettisationUIView.PalettesIdentites.Refresh();
                                                CurrentItem.EstSSCCActif = !CurrentItem.EstSSCCActif;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                wait.Stop();
                            }
                        }
                    }
                    finally
                    {
                        // On remet le rafraichissement pour sscc a false
                        _doitRafraichirPourSSCC = false;

                        CurrentItem.EstEnRafraichissementPourSSCC = false;
                    }
                }
            }

            // The multi-expedition flag is cleared first, so the navigation list is refreshed and
            // repositioned on the current entity's number only after the first save that sees it
            // set.
            if (CurrentItem.EstExpeditionIssueMultiExpedition)
            {
                CurrentItem.EstExpeditionIssueMultiExpedition = false;
                Manager.ListeNavigation.RafraichirListeEtRepositionner(true, CurrentEntity.Nr.Value);
            }
        }

        /// <summary>
        /// When a document selection row is initialised while an item is loaded, its colis count,
        /// palette count, gross weight and palette tare are computed from the item's colisage and
        /// palettisation rows for that DocumentId; with no current item these values are left as
        /// they are.
        /// </summary>
        private void SelectionDocumentIdViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SelectionDocumentId, SelectionDocumentIdView> e)
        {
            if (CurrentItem != null)
            {
                e.EntityView.NbColisEdition = ExpeditionUIRules.RenvoyerNbColis(e.EntityView.DocumentId, CurrentItem.ColisageUI);
                e.EntityView.NbPaletteEdition = ExpeditionUIRules.RenvoyerNbPalettes(e.EntityView.DocumentId, CurrentItem.PalettisationsUI);
                e.EntityView.PoidsBrut = ExpeditionUIRules.RenvoyerPoidsBrutDocument(e.EntityView.DocumentId, CurrentItem.ColisageUI);
                e.EntityView.TarePalettes = ExpeditionUIRules.RenvoyerTarePalettes(e.EntityView.DocumentId, CurrentItem.PalettisationsUI);
            }            
        }

        private void DocumentsProperty_GroupDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<SelectionDocumentIdView> e)
        {
            _doitRafraichirTriColisage = true;
        }

        private void DocumentsProperty_SortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<SelectionDocumentIdView> e)
        {
            _doitRafraichirTriColisage = true;
        }

        /// <summary>
        /// Cancels the edit internal.
        /// </summary>
        protected override void CancelEditInternal()
        {
            // Documents recorded as removed during the cancelled edit are forgotten before the
            // base cancellation runs.
            ListeDocumentSupprime.Clear();
            base.CancelEditInternal();
        }

        private void DocumentsProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<SelectionDocumentIdView> e)
        {
            // Removals caused by cancelling an edit skip the warning.
            if (e.ListView.IsCancelingEdit)
                return;

            // The loop stops at the first document whose removal involves a palette move, so the
            // question is asked once for all selected documents.
            bool aSupprimerDeplacements = false;
            string messageRetirerDocument = ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.SuppressionDocumentMultiPalette");
            
            foreach (SelectionDocumentIdView selectionDocumentId in e.DeleteItems)
            {
                bool estDeplacementPalette;
                ExpeditionUIRules.RenvoyerPaletIdACasserParDocId(selectionDocumentId.DocumentId, CurrentItem, out estDeplacementPalette);
                
                if(estDeplacementPalette)
                {
                    aSupprimerDeplacements = true;
                    break;
                }
            }
            if (aSupprimerDeplacements)
            {
                var resultMessageBox = Lanlavik.Windows.DialogBox.Warning(messageRetirerDocument, MessageBoxButton.YesNo);
                // Answering No marks the event handled and returns; any other answer leaves the
                // event unhandled.
                if (resultMessageBox == MessageBoxResult.No)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void DocumentsProperty_DeleteItems(object sender, DeleteItemsEventArgs<SelectionDocumentIdView> e)
        {
            // Rows removed by a cancelled edit need no cleanup of dependent lines.
            if (e.ListView.IsCancelingEdit)
                return;                

            foreach (SelectionDocumentIdView selectionDocumentId in e.DeleteItems)
            {                 
                // On mémorise le document supprimé pour tester s'il est toujours supprimé avant de sauvegarder
                var docIdASupp = selectionDocumentId.DocumentId;

                // DEBUT Les sections de code qui suivent sont nécessaire car le DeleteItem ne supprime pas les lignes de colisage, palettisation hors expédition et lignes palettes dans la bonne expédition.
                if (!ListeDocumentSupprime.Contains(docIdASupp))
                    ListeDocumentSupprime.Add(docIdASupp);
               
                bool estDeplacementPalette;
                // The palette ids returned for the document are broken through
                // CasserPalettisation, and an empty list leaves palettisations untouched; the out
                // flag is not used here.
                List<Guid> listePaletIdAsupp = ExpeditionUIRules.RenvoyerPaletIdACasserParDocId(docIdASupp, CurrentItem, out estDeplacementPalette);

                if (listePaletIdAsupp.Count > 0)
                {
                    CasserPalettisation(listePaletIdAsupp);
                }

                // On supprime la ligne si elle exite et s'il n'y a plus de documents du transporteur suivant
                if (CurrentItem.LignesBonTransportRecap != null)
                {                    
                    // The document's transport detail line, if present, is removed. The carrier's
                    // recap line is then updated when other detail lines still use that carrier,
                    // or removed otherwise.
                    var LigneASupp = CurrentItem.LignesBonTransportDetail.FirstOrDefault(l => l.DocumentId.IsEqual(docIdASupp));
                    if (LigneASupp != null)
                    {
                    CurrentItem.LignesBonTransportDetail.Remove(LigneASupp);

                    var transporteurId = LigneASupp.Document?.DocumentTiers?.TransporteurId ?? Guid.Empty;
                    if (CurrentItem.LignesBonTransportDetail.Any(l => l.Document.DocumentTiers.TransporteurId.IsEqual(transporteurId)))
                    {
                        CurrentItem.MajLigneBonTransportRecap(CurrentItem.LignesBonTransportRecap.FirstOrDefault(l => l.TransporteurId.IsEqual(transporteurId)));
                    }
                    else
                    {
                        CurrentItem.LignesBonTransportRecap.Remove(CurrentItem.LignesBonTransportRecap.FirstOrDefault(l => l.TransporteurId.IsEqual(transporteurId)));
                    }
                    }
                }

                // Colisage and unpalletised colis lines for the document are removed after its
                // palettes have been broken.
                RetirerColisageParDocumentId(docIdASupp);
                RetirerColisNonPalParDocumentId(docIdASupp);
                // FIN Les sections de code qui suivent sont nécessaire car le DeleteItem ne supprime pas les lignes de colisage, palettisation hors expédition et lignes palettes dans la bonne expédition.

                // Si plus aucun document on réinitialise les regroupements
                if (e.ListView.Count == 0)
                {
                    CurrentItem.Documents.GroupDescriptions.Clear();
                }                
            }
        }
    }
}
