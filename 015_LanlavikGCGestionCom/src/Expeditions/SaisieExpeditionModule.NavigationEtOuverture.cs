/*
 * Handles moving between expeditions, changing an expedition's number (which can merge it into
 * another expedition), reacting to changes made to its documents elsewhere, and opening the
 * expedition screen from a document, the ribbon or a list of works. On navigation, the expedition
 * chosen in the list is loaded from IExpeditionService, its documents are loaded through
 * DocumentUIService, and it is turned into an ExpeditionUI that becomes CurrentEntity. The
 * _estEnCourDeNavigation flag is set while that load runs, and both number-change handlers read it
 * to skip their checks and merging. The Changing handler asks for confirmation and saves first,
 * then the Changed handler does the merge. ListeDocumentIdNotifie is filled by the notification
 * handler and emptied by TraiterDocumentsModifies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Chart;
using Lanlavik.Chart.Expression;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.ExpeditionsService;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Workspaces;
using Lanlavik.GC.GestionCom.Documents.APPETRI;
using Lanlavik.GC.GestionCom.Documents.SaisieCommande;
using Lanlavik.GC.GestionCom.Documents.SaisieFactureSansSaisie;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.UIContracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.DataGridHelper;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Resources;
using IW.Windows;
using Lanlavik.GC.GestionCom.Tiers.Donneurs;
using Lanlavik.GC.GestionCom.Produits.LignesFinLots;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Expeditions.Agregation;
using Lanlavik.GC.GestionCom.SaisieOffresArticlesMagasin;
using System.Linq;
using Lanlavik.GC.GestionCom.SaisieOffresArticlesMagasin.ImpressionEtiquette;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contrats;
using System.Windows.Threading;
using System.Data;
using Lanlavik.GC.GestionCom.Documents.SaisieBonChantier;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.ComptaMat.UIEntities;
using GC.ComptaMat.UI;
using Lanlavik.GC.GestionCom.Documents.UIEntities;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Action = System.Action;
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    public partial class SaisieExpeditionModule : Common.UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {

        #region Méthodes

        #region Colisage

        /// <summary>
        /// Removes every non-palletised package that belongs to the given document, then recolours
        /// the remaining rows. If ColisNonPalettises is null or nothing matches, nothing happens.
        /// </summary>
        private void RetirerColisNonPalParDocumentId(Guid docIdASupp)
        {
            if (this.CurrentItem.ColisNonPalettises != null)
            {
                // ToList takes a snapshot of the matches first, so the loop below can remove items
                // from the collection without enumerating the same collection at the same time.
                var colisASupprimer = this.CurrentItem.ColisNonPalettises.Where(colis => GuidHelper.IsEqual(colis.DocumentId, docIdASupp)).ToList();
                if (colisASupprimer != null && colisASupprimer.Count > 0)
                {
                    foreach (var colis in colisASupprimer)
                    {
                        this.CurrentItem.ColisNonPalettises.Remove(colis);
                    }
                    // Row colours are recomputed only when at least one package was removed,
                    // because the remaining rows may have changed position.
                    MiseAJourCouleursLignesColisage(this.CurrentItem.ColisNonPalettises);
                }
            }
        }

        /// <summary>
        /// Same removal as RetirerColisNonPalParDocumentId, but on the ColisageUI lines. The
        /// remaining lines are re-sorted instead of recoloured.
        /// </summary>
        private void RetirerColisageParDocumentId(Guid docIdASupp)
        {
            if (this.CurrentItem.ColisageUI != null)
            {
                // The matches are snapshotted with ToList so that removing them below does not
                // alter the sequence being enumerated.
                var colisASupprimer = this.CurrentItem.ColisageUI.Where(colis => GuidHelper.IsEqual(colis.DocumentId, docIdASupp)).ToList();
                if (colisASupprimer != null && colisASupprimer.Count > 0)
                {
                    foreach (var colis in colisASupprimer)
                    {
                        this.CurrentItem.ColisageUI.Remove(colis);
                    }
                    // Re-sorting happens only when at least one line was removed.
                    TrierColisage();
                }
            }
        }
        #endregion

        #region NumeroExpedition


        /// <summary>
        /// Fonction qui va servir à modifier le numéro d'expedition. On va charger l'expedition dont le nr
        /// sera envoyé et on va lire chaque numero de document expedié qui se trouve dans cette expedition,
        /// si il existe déjà dans l'expedition qu'on a déjà chargé on va lever un message, sinon on ne va pas faire top
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NrExpedProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Windows.Data.ItemOfEntity<ExpeditionUI>, SaisieExpeditionModule, int?> e)
        {
            //Si on est en cours de navigation (commande inter-ecran, creation d'une expedition)
            if (_estEnCourDeNavigation)
            {
                // During navigation, a positive proposed number is accepted at once without the
                // duplicate check. Null, zero or negative values still go through the lookup
                // below.
                if (e.ProposedValue.HasValue)
                {
                    if (e.ProposedValue.Value > 0)
                    {
                        return;
                    }
                }
            }

            if (e.ProposedValue.HasValue)
            {
                BusinessResult businessResult;

                // Looks for an existing expedition with the proposed number. When none is found,
                // the new number is accepted without any prompt.
                var expedition = ServiceProviderHelper<IExpeditionService>.Instance.ChargerParNumeroExpedition(e.ProposedValue.Value, out businessResult);

                //Si une expedition a été trouvée
                if (expedition != null)
                {
                    var estChargementMultiPaletteIncomplet = false;
                    // Reloads the found expedition by Id with price amounts and source documents.
                    // The empty id list means no documents are forced into the load.
                    var expeditionATransferer = ServiceProviderHelper<IExpeditionService>.Instance.ChargerExpeditionParId(expedition.Id, new List<Guid>(), ExpeditionChargementEnum.CalculMontantsPrix | ExpeditionChargementEnum.DocumentsSourceExpedition, out estChargementMultiPaletteIncomplet, out businessResult);

                    // An incomplete multi-pallet load only triggers a warning; the check
                    // continues.
                    if (estChargementMultiPaletteIncomplet)
                    {
                        Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.ChargementExpeditionIncompleteMultiPalette"), MessageBoxButton.OK);                        
                    }

                    //On parcourt les documents expedie de l'expedition du chargement par nr en cours
                    if (businessResult.IsSuccess && expeditionATransferer != null && e.EntityView.CurrentItem != null)
                    {
                        // Stays true when the current expedition has no documents, and in that
                        // case no prompt is shown. For example, with current documents A and B and
                        // a target holding A and C: A is found (true), B is not (false), and the
                        // loop stops, which leads to the prompt.
                        var pasDocPresent = true;
                        foreach (var item in e.EntityView.CurrentItem.Documents)
                        {
                            pasDocPresent = expeditionATransferer.DocumentsExpeditions.Exists(d => d.DocumentId.IsEqual(item.DocumentId));

                            if (pasDocPresent == false)
                                break;
                        }

                        // The prompt appears only when at least one current document is missing
                        // from the target and the target has documents. The message shows the
                        // target's number, date, document count and shipped-document count.
                        if (pasDocPresent == false && expeditionATransferer.DocumentsExpeditions.Count > 0)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.ChangementNrExpedition", expeditionATransferer.Nr, expeditionATransferer.DtExpedition, expeditionATransferer.DocumentsExpeditions.Count, expeditionATransferer.DocumentsExpeditions.FindAll(exp => exp.EstExpedie).Count), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                // Declining rejects the proposed value, so the number stays
                                // unchanged and nothing is saved.
                                e.CancelValue = true;
                                return;
                            }
                            else
                            {
                                // On acceptance, the current expedition is saved first when it can
                                // be recorded. The Changed handler then performs the merge.
                                if (e.EntityView.IsRecordable)
                                {
                                    e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fonction qui permet lorsqu'on a modifé un numero expedition qui existe deja de faire la fusion des deux expiditions dans unseul exp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NrExpedProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Windows.Data.ItemOfEntity<ExpeditionUI>, SaisieExpeditionModule, int?> e)
        {
            // The merge runs only when a real, positive old number is replaced, outside navigation
            // and outside document selection, and with a non-null new value.
            if (this.CurrentItem != null)
            {
                if (e.OldValue != null)
                {
                    if (e.OldValue.Value > 0)
                    {
                        if (!_estEnCourDeNavigation)
                        {
                            if (e.CurrentValue != null)
                            {
                                if (!_estEnCoursDeSelection)
                                {
                                    BusinessResult businessResult;
                                    //Chargement de la nouvelle expedition
                                    var expeditionATransferer = ServiceProviderHelper<IExpeditionService>.Instance.ChargerParNumeroExpedition(e.CurrentValue.Value, out businessResult);

                                    // If the new number belongs to an existing expedition, the two
                                    // are merged. Otherwise the current expedition simply takes
                                    // the new number (see the else branch below).
                                    if (expeditionATransferer != null)
                                    {
                                        //Chargement de l'ancienne expedition
                                        var expeditionAModifier = ServiceProviderHelper<IExpeditionService>.Instance.ChargerParNumeroExpedition(e.OldValue.Value, out businessResult);

                                        // When the old number no longer finds an expedition, no
                                        // merge happens and only the list moves to the new number.
                                        if (expeditionAModifier != null)
                                        {
                                            try
                                            {
                                                // Edit mode is entered only if the item is not
                                                // already editing.
                                                if (this.CurrentItem.EditState != EditState.Editing)
                                                {
                                                    this.CurrentItem.BeginEdit();
                                                }

                                                // This flag marks a merge while the item is fed and
                                                // saved. Manager_OnNavigationChanged reads it to
                                                // load using the current document ids. It is reset
                                                // in the finally block even if a step throws.
                                                this.CurrentItem.EstFusionExpedition = true;

                                                //Alimentation de l'expedition à modifier avec l'expedition désirée
                                                this.CurrentItem.AlimenterExpedition(expeditionATransferer, true);
                                                // Fills the item from the target expedition first,
                                                // then adds the old expedition's instructions to it.
                                                // This way both sets of instructions are kept.
                                                this.CurrentItem.FusionnerConsignes(expeditionAModifier.ConsignesExpedition);

                                                // The number is set after feeding the item so that
                                                // it ends up equal to the target's number.
                                                this.CurrentItem.Nr = e.CurrentValue.Value;

                                                //close du DC enregistrer car on ouvre le DC vers le nr_expedition desire
                                                this.Manager.SaveExecutedDefault(this);

                                                // Deferred at Loaded priority, so the list reload
                                                // and the move to the target run after this handler
                                                // and the save have finished.
                                                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                                                {
                                                    this.Manager.ListeNavigation.ChargerListe();
                                                    this.Manager.ListeNavigation.MoveToExpedition(e.CurrentValue.Value);
                                                }), System.Windows.Threading.DispatcherPriority.Loaded);
                                            }
                                            finally
                                            {
                                                this.CurrentItem.EstFusionExpedition = false;
                                            }
                                        }
                                        else
                                        {
                                            // Same deferred move without a reload, since nothing
                                            // was merged or saved here.
                                            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                                            {
                                                this.Manager.ListeNavigation.MoveToExpedition(e.CurrentValue.Value);
                                            }), System.Windows.Threading.DispatcherPriority.Loaded);
                                        }
                                    }
                                    else
                                    {
                                        // The new number is free: the module and the item are put
                                        // in edit mode, and the number is assigned only if it
                                        // differs from the current one.
                                        if (this.IsEditing == false)
                                        {
                                            this.BeginEdit();
                                        }

                                        if (this.CurrentItem.IsEditing == false)
                                        {
                                            this.CurrentItem.BeginEdit();
                                        }

                                        if (!this.CurrentItem.Nr.Equals(e.CurrentValue.Value))
                                        {
                                            this.CurrentItem.Nr = e.CurrentValue.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        #endregion



        /// <summary>
        /// Au SetDefaultValues de l'ExpeditionUIView, on donne par DeepCopy le contenu du CurrentItem (l'ExpeditionUI à charger)
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpeditionUIViewInstance_SetDefaultValues(object sender, Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ExpeditionUI, Expeditions.SaisieExpedition.ExpeditionUIView> e)
        {
            // When a pending ExpeditionUIACharger exists, the newly created entity receives a deep
            // copy of it instead of blank defaults. When it is null, the normal defaults apply.
            if (this.ExpeditionUIACharger != null)
            {
                CloneableManager.DeepCopy(this.ExpeditionUIACharger, e.NewEntity);
            }
        }

        /// <summary>
        ///  Metode qui permet l'injection de l'ExpeditionListe selectionne dans la grille de liste si on avait deja charger l'expedition avant
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<ExpeditionListe, Windows.Data.EntityViewBase<ExpeditionListe>> e)
        {
            // Marks a list row as selected when its Id matches the expedition already open, so the
            // list highlight follows the current item.
            if (e.Entity != null && this.CurrentItem != null)
            {
                if (e.Entity.Id.Equals(this.CurrentItem.Id))
                {
                    e.Selection = true;
                }
            }
        }

        /// <summary>
        /// Action a réaliser au changement de navigation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<ExpeditionListe, Windows.Data.EntityViewBase<ExpeditionListe>> e)
        {
            // Set by the identifier replacement below. After the finally block it decides whether
            // the item is put into edit mode.
            var passageAuContenu = false;
            try
            {
                // The wait status and the navigation flag are both cleared in the finally block,
                // even when loading or transformation throws.
                Wait.EnableWaitStatus();

                _estEnCourDeNavigation = true;
                BusinessResult businessResult;

                //on recupere les documents id de l'expédition qu'on vient de charger
                var listeDocumentIdChargementExpoExpede = new List<Guid>();

                //si c'est un chargement multi palette, on recupere les documents selectionnés
                //si l'expedition est en editon et que les documentIds changent il faut charger en multiPalette, sinon l'ajout des documents, ne fonctionnera pas
                //si fusion ou refresh ssc il faut charger en multi palette pour conserver le bon palette id si celui ci existe
                if (this.CurrentItem != null && (this.CurrentItem.EstFusionExpedition == true || this.CurrentItem.EstEnRafraichissementPourSSCC == true))
                {
                    // Filled only during a merge or an SSCC refresh; otherwise an empty list is
                    // sent and the expedition loads with its stored documents.
                    foreach (var doc in this.CurrentItem.Documents)
                    {
                        listeDocumentIdChargementExpoExpede.Add(doc.DocumentId);
                    }
                }

                //on charge la nouvelle expedition avec toutes les infos
                var estChargementMultiPaletteIncomplet = false;
                // Loads the expedition selected in the list with its source documents,
                // instructions and SSCC transport data.
                Expedition expeditionCharger = ServiceProviderHelper<IExpeditionService>.Instance.ChargerExpeditionParId(e.Entity.Id, listeDocumentIdChargementExpoExpede, ExpeditionChargementEnum.DocumentsSourceExpedition | ExpeditionChargementEnum.ConsignesExpedition | ExpeditionChargementEnum.TransportSSC, out estChargementMultiPaletteIncomplet, out businessResult);

                if (estChargementMultiPaletteIncomplet)
                {
                    Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.ChargementExpeditionIncompleteMultiPalette"), MessageBoxButton.OK);
                }

                // When nothing is loaded, CurrentEntity keeps its previous value and only the
                // business result is reported.
                if (expeditionCharger != null)
                {
                    //on remplace les ids des composants (sauf colisnonpal et colisage) par des nouveaux guids
                    //les enregistrer tels quels en base serait bcp trop long => 
                    //Particulierement pour les sous-details, on les remplace tout de suite comme ça la liste des composants en sortie d'usine est directement éditable par l'utilisateur s'il désire modifier manuellement cette même liste.
                    passageAuContenu = ExpeditionTransformation.RemplacerIdentifiantExpedition(expeditionCharger, expeditionCharger.Id);

                    //On remplit le ExpeditionUI avec les information de l'entité Expedition
                    BusinessResult chargementDocumentBusinessResult;
                    // Selects which parts of the expedition's documents to load: data feed, simple
                    // lines, sub-details, kits and report lines.
                    DocumentChargementEnum chargementDoc = (DocumentChargementEnum.AlimentationDonnees
                                                            | DocumentChargementEnum.LignesDocumentLigneSimple
                                                            | DocumentChargementEnum.LignesSousDetails
                                                            | DocumentChargementEnum.LignesKits
                                                            | DocumentChargementEnum.LignesRapport);

                    // The returned list is not kept here. Only its business result is merged, so a
                    // document-loading failure blocks the entity swap.
                    Instance<DocumentUIService>().ChargerListeDocuments(expeditionCharger.ListeDocId, chargementDoc, DocumentDetailChargementEnum.Aucun, out chargementDocumentBusinessResult);
                    businessResult.Merge(chargementDocumentBusinessResult);

                    if (businessResult.IsSuccess)
                    {
                        //Appel de la transformation transporteur/tiers force
                        BusinessResult chargementCompteTiers;
                        // Converts the loaded Expedition into an ExpeditionUI using the product,
                        // document, client, pallet and standard-pallet services. Its own result is
                        // merged below.
                        ExpeditionUI expeditionUi = ExpeditionTransformation.ExpeditionVersExpeditionUI(expeditionCharger,
                                                                                                        this.Instance<ProduitBaseUIService>(),
                                                                                                        this.Instance<DocumentUIService>(),
                                                                                                        this.Instance<ClientBaseUIService>(),
                                                                                                        this.Instance<PaletteUIService>(),
                                                                                                        this.Instance<PaletteStdUIService>(),
                                                                                                        out chargementCompteTiers);
                        businessResult.Merge(chargementCompteTiers);
                        
                        // CurrentEntity is replaced only when the load, the document load and the
                        // transformation all succeeded.
                        if (businessResult.IsSuccess)
                        {
                            this.CurrentEntity = expeditionUi;
                        }
                    }
                }

                this.ThrowBusinessResult(businessResult);

                //A faire après la transformation sinon set default values ecrase les valeurs par défaut faites dans la transformation.
                EstPremiereOuverturePalet = true;
                EstPremiereOuvertureColisage = true;
                
                // Runs with the combined result and the current entity whether or not the swap
                // happened.
                MiseAJourSaisieApresNavigation(businessResult, this.CurrentEntity);

                // Refreshes the tab that was already selected before falling back to a default.
                ChangementOnglet(this.CurrentItem.OngletSelectionne);

                // Reports success or failure back to the navigation list.
                e.Sucess = businessResult.IsSuccess;

                // An expedition with no selected tab opens on the selected-documents tab.
                if (this.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.Aucun)
                {
                    this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne;
                }
            }
            finally
            {
                // Cleared here so the number-change handlers resume their checks after navigation,
                // whatever the outcome.
                _estEnCourDeNavigation = false;
                Wait.DisableWaitStatus();
            }

            // Runs after the wait status and navigation flag are cleared. It enters edit mode only
            // when identifiers were replaced, so the list of components leaving the factory can be
            // edited directly.
            if (passageAuContenu)
            {
                //pour afficher la liste des composants en sortie
                //Beginedit avant l'ouverture de l'onglet pour avoir les controles éditables par defaut                
                this.CurrentItem.BeginEdit();
                this.CurrentItem.EstEnEdition = true;
            }
        }
        #region Titre
        /// <summary>
        /// Counts packages, not lines: only the first line of each package is counted. For example,
        /// three packages of two lines each give six lines, three of them flagged, so NbColisages
        /// is 3.
        /// </summary>
        private void CalculerNombreColis()
        {
            CurrentItem.NbColisages = CurrentItem.ColisageUI.Count(p => p.EstPremiereLigneColisage == true);
        }
        #endregion

        #region Notification changement document

        /// <summary>
        /// Ids of this expedition's documents reported as changed elsewhere. Filled by
        /// SaisieExpeditionModule_Notified and emptied by TraiterDocumentsModifies.
        /// </summary>
        public List<Guid> ListeDocumentIdNotifie { get; set; }
        List<System.Guid> ListeDocumentSupprime { get; set; }

        /// <summary>
        /// Adds a notified id only once, and only if the document belongs to the current
        /// expedition. Repeat notifications are ignored.
        /// </summary>
        private void SaisieExpeditionModule_Notified(object sender, CurrentDocumentChangedEventArgs e)
        {
            //On trouve uniquement les documents qui ne sont pas référencés. S'il est déjà référencé, ça veut dire qu'il a déjà été modifié,
            //Il ne sert à rien de le recharger.
            if (!ListeDocumentIdNotifie.Contains(e.DocumentId))
            {
                if (this.ExisteDocumentDansExpedition(e.DocumentId))
                {
                    ListeDocumentIdNotifie.Add(e.DocumentId);
                }
            }
        }

        /// <summary>
        /// Reloads the expedition when some of its documents were changed elsewhere. It lists the
        /// changed document numbers to the user, reloads the expedition from all of its current
        /// document ids, replaces the entity, auto-packs documents that have no packing, and
        /// returns to the document tab.
        /// </summary>
        public void TraiterDocumentsModifies()
        {
            // With no notified ids, no current entity or no documents, nothing happens and the
            // notified list is kept.
            if (ListeDocumentIdNotifie.Count > 0 && CurrentEntity != null && CurrentEntity.Documents != null)
            {
                // Keeps only the notified ids that are still among the current documents. If none
                // remain, the notified list is not cleared.
                var listeDocumentIdAGarder = new List<Guid>();
                foreach (var doc in CurrentEntity.Documents)
                {
                    if (ListeDocumentIdNotifie.Contains(doc.DocumentId))
                    {
                        listeDocumentIdAGarder.Add(doc.DocumentId);
                    }
                }
                //S'il n'y a eu aucune modification, on peut passer au traitement suivant.

                if (listeDocumentIdAGarder.Count > 0)
                {
                    BusinessResult businessResult;
                    // Only document headers are needed here, to build the list of numbers shown in
                    // the message.
                    var listeDocumentCharge = Instance<DocumentUIService>().ChargerListeDocuments(listeDocumentIdAGarder, DocumentChargementEnum.Entete, DocumentDetailChargementEnum.Aucun, out businessResult);

                    this.ThrowBusinessResult(businessResult);
                    // On failure, the method returns before invalidation, so the notified ids stay
                    // queued for the next call.
                    if (!businessResult.IsSuccess) return;

                    // Every notified id is invalidated in the document service, including ids no
                    // longer in the expedition, and then the queue is emptied.
                    Instance<DocumentUIService>().InvaliderListeElements(ListeDocumentIdNotifie);
                    ListeDocumentIdNotifie.Clear();

                    // Each loaded document adds its type value and its number, followed by ", ".
                    // For example, type T with numbers 101 and 102 gives "T101, T102, ", and the
                    // Remove below trims it to "T101, T102".
                    var strNrDocs = "";
                    foreach (var doc in listeDocumentCharge)
                    {
                        if (businessResult.IsSuccess && doc != null)
                            strNrDocs = strNrDocs +
                                (doc.TypeDocument.GetDataValue()) +
                                (doc.NrDocument) +
                                ", ";
                    }
                    //Retire l'espace et la virgule à la fin.
                    strNrDocs = strNrDocs.Remove(strNrDocs.Length - 2);

                    //Charge toutes les expéditions reliées aux documents et l'enregistre. (Action du bouton Consulter de l'erreur... mais qui n'ouvre pas l'Expedition.)
                    if (listeDocumentIdAGarder.Count == 1)
                    {
                        // The singular message is used for one kept document; the plural message
                        // below is used for several.
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.RetourModifDocument", strNrDocs), MessageBoxButton.OK);
                    }
                    else
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.RetourModifDocuments", strNrDocs), MessageBoxButton.OK);
                    }
                    BusinessResult refBusinessResult = new BusinessResult();
                    List<Guid> listeDocumentId = new List<Guid>();
                    // The reload uses every current document id, not only the changed ones, so the
                    // rebuilt expedition covers the whole set.
                    foreach (var codoc in CurrentItem.Documents)
                    {
                        listeDocumentId.Add(codoc.DocumentId);
                    }

                    bool listeDocValid = false;
                    bool estCreation = false;
                    var resultat = ChargerExpeditionSelonDocumentsId(listeDocumentId, refBusinessResult, out listeDocValid, out estCreation);

                    if (refBusinessResult.IsSuccess && resultat != null)
                    {
                        // Pending edits are cancelled and the old item's grouping is cleared
                        // before the entity is replaced.
                        if (this.IsEditing)
                        {
                            this.CancelEdit();
                        }
                        if (this.CurrentItem != null)
                        {
                            if (this.CurrentItem.Documents != null)
                            {
                                this.CurrentItem.Documents.GroupDescriptions.Clear();
                            }
                            if (this.CurrentItem.LignesBonTransportRecap != null)
                            {
                                this.CurrentItem.LignesBonTransportRecap.GroupDescriptions.Clear();
                            }
                            if (this.CurrentItem.LignesBonTransportDetail != null)
                            {
                                this.CurrentItem.LignesBonTransportDetail.GroupDescriptions.Clear();
                            }
                        }

                        // Replacing the entity happens only when the reload succeeded and returned
                        // an expedition.
                        CurrentEntity = resultat;

                        // Keeps the first five characters of the time of day, giving hours and
                        // minutes. For example, 14:30:00 becomes "14:30".
                        CurrentItem.HrExped = resultat.DtExpedition.TimeOfDay.ToString().Substring(0, 5);
                        // The flag is only ever set to true here, never reset to false.
                        if (estCreation)
                        {
                            CurrentItem.EstExpeditionIssueMultiExpedition = estCreation;
                        }

                        // Documents that have no packing lines after the reload are packed
                        // automatically through ColisageAutoCommand.
                        var listeDocSansColisage = ExpeditionUIRules.RenvoyerListeDocumentIdSansColisage(CurrentItem);
                        if (listeDocSansColisage.Any())
                        {
                            this.ColisageAutoCommand.Execute(listeDocSansColisage);
                        }
                        // The tab is set before SelectionnerDocuments so the selection applies to
                        // the document tab.
                        CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne;
                        SelectionnerDocuments();

                    }
                    // The reload result is reported whether or not the entity was replaced.
                    this.ThrowBusinessResult(refBusinessResult);

                }

            }
        }
        #endregion

        #region OuvertureFenetreExpedition
        /// <summary>
        /// Opens the screen for a single document. The document is loaded with header, kits, report
        /// and sub-detail lines plus its detail lines, then the expedition is built from it. The
        /// starting tab depends on the opening mode.
        /// </summary>
        public void OuvrirDepuisDocument(ExpeditionCst.ArgumentsOuvertureFenetreExpedition arguments)
        {

            var listeDocumentId = new List<Guid> { arguments.DocumentId };
            var documentChargementEnum = DocumentChargementEnum.Entete |
                                         DocumentChargementEnum.LignesKits |
                                         DocumentChargementEnum.LignesRapport |
                                         DocumentChargementEnum.LignesSousDetails;
            var documentDetailChargementEnum = DocumentDetailChargementEnum.LignesDocument |
                                              DocumentDetailChargementEnum.LignesAffaire |
                                              DocumentDetailChargementEnum.LignesProduitTaxe;
            BusinessResult businessResult;
            Instance<DocumentUIService>().ChargerListeDocuments(listeDocumentId, documentChargementEnum, documentDetailChargementEnum, out businessResult);
            if (businessResult.IsSuccess)
            {
                // The same result object is passed in and checked right after, so
                // ChargerExpedition's outcome decides whether a tab is set.
                ChargerExpedition(listeDocumentId, businessResult);
                if (businessResult.IsSuccess)
                {
                    // Opening from an expedition trace shows the allotted documents, opening from
                    // a pallet trace shows packing, and any other mode shows the selected
                    // documents.
                    if (arguments.ModeOuvertureExpedition == ExpeditionCst.ModeOuvertureFenetreExpeditionEnum.SaisieDepuisTraceExpedition)
                    {
                        this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentAlloti;
                    }
                    else if (arguments.ModeOuvertureExpedition == ExpeditionCst.ModeOuvertureFenetreExpeditionEnum.SaisieDepuisTracePalette)
                    {
                        this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.Colisage;
                    }
                    else
                    {
                        this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne;
                    }
                }
            }
            // Reported on every path, including when document loading failed.
            this.ThrowBusinessResult(businessResult);
        }

        public void OuvrirDepuisRuban()
        {
            // Adds a new expedition through the manager, then opens it on the document-selection
            // tab.
            this.Manager.Add();

            this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne;
        }
        #endregion

        #region OuvertureFenetreTravaux
        /// <summary>
        /// Same loading flags as OuvrirDepuisDocument, but for several documents and with no
        /// opening mode. Each step is checked with CheckBusinessResult.
        /// </summary>
        public void OuvrirDepuisTravaux(List<Guid> listeDocumentId)
        {
            var documentChargementEnum = DocumentChargementEnum.Entete |
                                         DocumentChargementEnum.LignesKits |
                                         DocumentChargementEnum.LignesRapport |
                                         DocumentChargementEnum.LignesSousDetails;
            var documentDetailChargementEnum = DocumentDetailChargementEnum.LignesDocument |
                                              DocumentDetailChargementEnum.LignesAffaire |
                                              DocumentDetailChargementEnum.LignesProduitTaxe;

            BusinessResult businessResult;
            Instance<DocumentUIService>().ChargerListeDocuments(listeDocumentId, documentChargementEnum, documentDetailChargementEnum, out businessResult);
            if (this.CheckBusinessResult(businessResult))
            {
                // A fresh result object keeps the expedition-loading outcome separate from the
                // document-loading one.
                BusinessResult refandchargeBusinessResult = new BusinessResult();

                ChargerExpedition(listeDocumentId, refandchargeBusinessResult);

                if (this.CheckBusinessResult(refandchargeBusinessResult))
                {
                    // Reached only when both loads succeeded. The expedition then opens on the
                    // selected-documents tab.
                    this.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne;
                }
            }
        }

        #endregion



        private void UnDocumentSelectionneProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Entities.Expeditions.SelectionExpeditionUI, SelectionExpedition.SelectionExpeditionUIView, bool> e)
        {
            // Refreshes ChangerTiersLivreCommand every time a document's selection flag changes in
            // the selection view.
            ChangerTiersLivreCommand.Refresh();
        }

        #endregion
    }
}
