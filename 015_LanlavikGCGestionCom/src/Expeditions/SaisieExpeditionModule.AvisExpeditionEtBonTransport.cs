/*
 * Handles the shipment-notice and transport-note actions of the shipment entry module: emailing
 * and printing shipment notices, changing the delivered party of selected documents, and printing
 * transport notes. The mail, notice-print and delivered-party handlers save the module first when
 * it is recordable, call a proxy service, and gather every returned BusinessResult into one result
 * that is checked or thrown at the end. After a successful mail or print, the handlers set
 * EstAvisExpeditionEditee on document selections, calling BeginEdit/EndEdit only when the
 * selection was not already being edited. Transport-note printing keeps only the selected lines
 * whose carrier passes a rule check, collects their packaging and recap rows, sorts them, and
 * sends one recap object to the print service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using CFGIP.General.Entities;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Entities.Rules;
using Lanlavik.GC.Common.Entities.Transformers;
using Lanlavik.GC.Common.UIManagers;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Contracts.Documents.Vente;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionBonDeTransport;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region AvisExpeditionMailCommand

        #region Command metier

        /// <summary>
        /// Sends the shipment notice by mail only when the save succeeded or there was nothing to
        /// save. Whatever was merged into br is reported by CheckBusinessResult at the end. When
        /// the save failed, br is still the empty result created here.
        /// </summary>
        private static void AvisExpeditionMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            var br = new BusinessResult();
            // Defaults to true so that a view with nothing to record goes straight to sending.
            var recordWellDone = true;
            if (e.EntityView.IsRecordable)
                recordWellDone = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);

            if (recordWellDone)
            {
                BusinessResult<AvisExpeditionMailRetour> retour;
                // The service fills retour through the out parameter. Merging it into br makes its
                // errors decide whether the document flags are updated below.
                DocumentInteropUIManagerProxy.Instance.EnvoyerAvisExpeditionParMail(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), out retour);
                br.Merge(retour);

                // Flags and anomalies are read from retour.Value only on success.
                if (br.IsSuccess)
                {
                    //MAJ de DocumentDetail.EstAvisExpeditionEditee
                    MajDesDocumentsEnvoyes(e, retour.Value.EstEnvoiMailValide, retour.Value.ListeDocumentIdEnvoye);

                    // The warning starts with a header formatted with the number of documents
                    // sent, followed by one line per anomaly. For example, 3 sent and 2 anomalies
                    // gives the header built from 3, then 2 anomaly lines.
                    if (retour.Value.ListeAnomalies.Count != 0)
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine(ApplicationResources.Instance.GetString(
                            "GestionCom.Expeditions.SaisieExpeditionForm.EnvoiMailAnomaliesFmt", retour.Value.ListeDocumentIdEnvoye.Count));
                        foreach (var item in retour.Value.ListeAnomalies)
                            sb.AppendLine(item);
                        DialogBox.Warning(sb.ToString());
                    }
                }
            }

            e.EntityView.CheckBusinessResult(br);
        }

        /// <summary>
        /// Marks a selection as notified only when the mail was valid, the sent-id list is not
        /// empty, and the selection is selected, not yet flagged (null counts as not flagged) and
        /// listed among the sent ids. Example: A selected, B selected but already flagged, C not
        /// selected, with sent ids {A,B,C}: only A is set.
        /// </summary>
        private static void MajDesDocumentsEnvoyes(ViewCommandExecutedEventArgs<SaisieExpeditionModule> e, bool estEnvoiMailValide, List<Guid> listeDocumentIdEnvoye)
        {
            if (estEnvoiMailValide && listeDocumentIdEnvoye.Count != 0)
                foreach (SelectionDocumentIdView selection in e.EntityView.CurrentItem.Documents)
                    if (selection.IsSelected && !selection.EstAvisExpeditionEditee.GetValueOrDefault() && listeDocumentIdEnvoye.IndexOf(selection.DocumentId) != -1)
                    {
                        // Tracks whether this method opened the edit, so that an edit already
                        // opened elsewhere is left open rather than ended here.
                        bool estEnEdition = false;
                        if (!selection.IsEditing)
                        {
                            selection.BeginEdit();
                            estEnEdition = true;
                        }
                        selection.EstAvisExpeditionEditee = true;
                        if (estEnEdition)
                                selection.EndEdit();
                    }
        }
        #endregion

        #endregion

        #region AvisExpeditionCommand

        #region Propriete geerecommandproperty

        /// <summary>
        /// Description de la propriété AvisExpeditionCommand
        /// </summary>
        public ViewCommand AvisExpeditionCommand
        {
            get { return GetValue(AvisExpeditionCommandProperty); }
        }
        #endregion

        #region Command metier

        /// <summary>
        /// Unlike the mail handler, this one runs the empty-document-list rule whatever the save
        /// outcome and merges its result. Printing then needs both a successful save and a
        /// successful br. It ends with ThrowBusinessResult.
        /// </summary>
        private static void AvisExpeditionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            var br = new BusinessResult();
            bool recordWellDone = true;

            if (e.EntityView.IsRecordable)
                recordWellDone = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);

            var brControler = ExpeditionRules.ControlerListeDocumentVide(e.EntityView.ListeVisuelleDocument(true));
            br.Merge(brControler);

            if (recordWellDone && br.IsSuccess)
            {

                BusinessResult brImpression;
                // The printer is declared as ImpressionBordereauExpedition but created as
                // ImpressionAvisExpedition. The using block disposes it after printing.
                using (ImpressionBordereauExpedition impressionAvisExpedition = new ImpressionAvisExpedition())
                {
                    // The view's context is given to the printer before Imprimer is called.
                    impressionAvisExpedition.SetContext(e.EntityView.Context);

                    var resultat = impressionAvisExpedition.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true),
                            e.EntityView.ListeVisuelleColisage(true), null, null, false, out brImpression);
                    br.Merge(brImpression);
                    // Flags are set only when the merged result is a success and the printer
                    // reports EstImpressionCorrect. Unlike the mail path, this loop does not
                    // filter by document ids: every selected, unflagged selection is marked.
                    if (br.IsSuccess && resultat.EstImpressionCorrect)
                    {
                        foreach (SelectionDocumentIdView selection in e.EntityView.CurrentItem.Documents)
                        {
                            if (selection.IsSelected && !selection.EstAvisExpeditionEditee.GetValueOrDefault())
                            {
                                bool estEnEdition = false;
                                if (!selection.IsEditing)
                                {
                                    selection.BeginEdit();
                                    estEnEdition = true;
                                }
                                selection.EstAvisExpeditionEditee = true;
                                if (estEnEdition)
                                    selection.EndEdit();
                            }
                        }
                    }
                }
            }
            e.EntityView.ThrowBusinessResult(br);
        }
        #endregion

        #endregion

        #region ChangerTiersLivreCommand

        #region Propriete navigateviewcommandproperty

        /// <summary>
        /// Description de la propriété ChangerTiersLivreCommand
        /// </summary>
        public ViewCommand ChangerTiersLivreCommand
        {
            get { return GetValue(ChangerTiersLivreCommandProperty); }
        }
        #endregion

        #region Command metier

        /// <summary>
        /// Changes the delivered party of the selected documents to a site chosen in a modal
        /// dialog. The return value of the save is not checked here, so the dialog still opens if
        /// that save failed.
        /// </summary>
        private static void ChangerTiersLivreCommand_Executed(
            object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            if (e.EntityView.CurrentItem.IsRecordable)
                e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
         
            // Meaningful only when the dialog returns Ok.
            Guid siteChoisiId;

            if (UIFormProxy<SaisieChangementTiersLivreFormProxy>.Instance.ShowModal(out siteChoisiId) == DialogResult.Ok)
            {
                var documentIds = new List<Guid>();

                foreach (var selection in e.EntityView.CurrentItem.Documents.SelectedItems)
                {
                    documentIds.Add(selection.DocumentId);
                }

                BusinessResult br;

                // Sends the ids of all selected documents and receives a list of classement ids.
                var classementsDocumentsIds = DocumentInteropServiceProxy.Instance.MajTiersLivreDocument(documentIds, siteChoisiId, out br);

                // The ids are recorded in ListeDocumentIdNotifie before br is checked, so they are
                // kept even when the update reports an error.
                foreach (Guid classementId in classementsDocumentsIds)
                {
                    e.EntityView.ListeDocumentIdNotifie.Add(classementId);
                }

                if (br.IsSuccess)
                {
                    // TraiterDocumentsModifies runs only when the update succeeded and returned at
                    // least one id.
                    if (classementsDocumentsIds.Count > 0)
                    {
                        e.EntityView.TraiterDocumentsModifies();
                    }
                }
                else
                {
                    e.EntityView.ThrowBusinessResult(br);
                }
            }
        }

        #endregion

        #endregion

        #region ImprimerBonTransportCommand

        /// <summary>
        /// Getter
        /// </summary>
        public ViewCommand ImprimerBonTransportCommand
        {
            get { return this.GetValue(ImprimerBonTransportCommandProperty); }
        }

        /// <summary>
        /// Starts transport-note printing with no grouped return info. The returned
        /// ReportGInfoRetour is not used here; only br is thrown.
        /// </summary>
        private static void ImprimerBonTransportCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // Initialization
            BusinessResult br;
            ReportGInfoRetour retour = e.EntityView.ImprimerBonTransport(null, out br);


            e.EntityView.ThrowBusinessResult(br);
        }

        /// <summary>
        /// Returns a new, empty ReportGInfoRetour whenever nothing is printed. infoRetour is not
        /// read; it is passed unchanged into recapInterop.InfosRetourGroupees. Three different
        /// failures, listed below, all show the same PasDeBonDeTransport warning.
        /// </summary>
        private ReportGInfoRetour ImprimerBonTransport(ReportGInfoRetour infoRetour, out BusinessResult br)
        {
            ReportGInfoRetour retour = new ReportGInfoRetour();
            br = new BusinessResult();

            //Initialisation de l'onglet Bon de Transport
            this.CurrentItem.InitialiserOngletBonTransport();

            // Runs after the tab is initialized and before the selected transport lines are read.
            SauverModuleSiNecessaire();

            // With no selected transport line, the warning is shown and br stays successful.
            if (this.CurrentItem.LignesBonTransportDetail.SelectedItems.Count > 0)
            {
                BusinessResult brControl;
                //on recupere la liste de transporteur
                var listeTransporteur = InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerListe(out brControl);
                br.Merge(brControl);

                // A failed or empty carrier load shows the same warning as having no qualifying
                // line. Any error already merged into br is then thrown by the caller.
                if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeTransporteur))
                {
                    //on parcours les lignes de transport de la liste des documents de bon de transport
                    RecapDetailEditionBonTransportCollectionContainer RevapDetailOfDocumentCollection = new RecapDetailEditionBonTransportCollectionContainer();
                    ColisageUICollectionContainer colisageUICollection = new ColisageUICollectionContainer();

                    List<ColisageUIInterop> colisageUIList = new List<ColisageUIInterop>();

                    List<Guid> documentsId = new List<Guid>();

                    // The carrier is looked up by TransporteurId. When no carrier matches,
                    // FirstOrDefault passes null to the rule.
                    foreach (SelectionDocumentIdView item in this.CurrentItem.LignesBonTransportDetail.SelectedItems)
                    {
                        //Si on a un transporteur d'un forme BT
                        if (TransporteurRules.EstTransporteurAvecCodeEtFormeBonTransport(listeTransporteur.FirstOrDefault(transpo => transpo.Id == item.TransporteurId)))
                        {
                            // A packaging belongs to the document when either its current document
                            // id or its current grouped document id equals the line's DocumentId.
                            foreach (var unColisage in this.CurrentItem.ColisageUI.Where(col => (col.DocumentCourantId.HasValue && col.DocumentCourantId == item.DocumentId)
                                || (col.DocumentPlusGroupeCourant.HasValue && col.DocumentPlusGroupeCourant == item.DocumentId)))
                            {
                                // Takes the first non-footer line of the packaging's document that
                                // has the same article. Its DocumentDetailInformation is passed on
                                // if present, otherwise null.
                                DocumentDetailBase ligne = unColisage.DocumentCourant.Lignes.FirstOrDefault(lign => (lign.ArticleId == unColisage.Item.ArticleId && !lign.IsDetailPied));
                                DocumentDetailInformation DocumentDetailInformation = null;
                                if(ligne != null && ligne.DocumentDetailInformation != null)
                                { 
                                    DocumentDetailInformation = ligne.DocumentDetailInformation; 
                                }
                                colisageUIList.Add(ColisageTransformation.ColisageUIEnColisageUIInterop(unColisage.Entity, null,DocumentDetailInformation,string.Empty));
                            }
                            // Only qualifying lines add a document id for the unique-field lookup
                            // and a recap row.
                            documentsId.Add(item.DocumentId);

                            RevapDetailOfDocumentCollection.Items.Add(ExpeditionTransformation.SelectionDocumentIdVersRevapDetailEditionBonTransport(item));
                        }
                    }
                    //il faut qu'on liste_caisses soit rempli pour pouvoir passer a l'impression


                    if (RevapDetailOfDocumentCollection.Items.Count > 0)
                    {
                        //on charge l'instance du recap
                        RecapEditionBonTransportInterop recapInterop = new RecapEditionBonTransportInterop();

                        recapInterop.EditerContenuColis = this.CurrentItem.EditerContenuColis;

                        // Nr and DtExpedition must hold values here, since .Value on an empty
                        // nullable throws InvalidOperationException.
                        recapInterop.NumeroExpedition = this.CurrentItem.Nr.Value;
                        recapInterop.DateExpedition = this.CurrentItem.DtExpedition.Value;
                        // The sort key is the client name (or the delivered name when the client
                        // name is empty), then "_", then the client postal code (or the delivered
                        // one when it is empty). For example, an empty client name, delivered name
                        // "Dupont" and client code "29000" give "Dupont_29000".
                        List<RecapDetailEditionBonTransportInterop> recapTrier = RevapDetailOfDocumentCollection.Items.OrderBy(revap =>
                                                                (string.IsNullOrEmpty(revap.RaisonSocilateClient) ? revap.RaisonSocilateLivre : revap.RaisonSocilateClient)
                                                                + "_" + (string.IsNullOrEmpty(revap.CPClient) ? revap.CPLivre : revap.CPClient)).ToList();
                        // The same collection is cleared and refilled so that Details carries the
                        // sorted order.
                        RevapDetailOfDocumentCollection.Items.Clear();
                        RevapDetailOfDocumentCollection.Items.AddRange(recapTrier);

                        recapInterop.Details = RevapDetailOfDocumentCollection;

                        // brControl is reused for each service call. Each result is merged into br
                        // right after the call.
                        var infoChampsUnique =
                            ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(this.CurrentItem.Id, documentsId, out brControl);
                        br.Merge(brControl);
                        // ChampsUnique is set only on success with a non-null result. The loaded
                        // consignes are replaced by the current item's ConsignesExpedition.
                        if (br.IsSuccess && infoChampsUnique != null)
                        {
                            infoChampsUnique.ConsignesExpedition = this.CurrentItem.ConsignesExpedition;
                            recapInterop.ChampsUnique = ExpeditionRules.ChampsUniqueEnChampsUniqueInterop(infoChampsUnique);
                        }

                        // The list is passed to TrierColisageUI before its entries are copied into
                        // the container, so any reordering done there carries into ColisagesUI.
                        ColisageRules.TrierColisageUI(colisageUIList);
                        foreach (var colisage in colisageUIList)
                        {
                            colisageUICollection.Items.Add(colisage);
                        }
                        recapInterop.ColisagesUI = colisageUICollection;

                        recapInterop.InfosRetourGroupees = infoRetour;

                        // The print call is made even if the unique-field load put an error into
                        // br. The print result is merged in as well.
                        retour = ImpressionExpeditionInteropServiceProxy.Instance.ImprimerBonTransport(recapInterop, out brControl);
                        br.Merge(brControl);
                    }
                    else
                    {
                        // Selected lines exist and carriers loaded, but none of the lines
                        // qualified.
                        DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.PasDeBonDeTransport"), MessageBoxButton.OK);
                    }
                }
                else
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.PasDeBonDeTransport"), MessageBoxButton.OK);
                }
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.PasDeBonDeTransport"), MessageBoxButton.OK);
            }

            return retour;
        }
        #endregion

        #region ImpressionGroupeeCommand

        /// <summary>
        /// Getter
        /// </summary>
        public ViewCommand ImpressionGroupeeCommand
        {
            get { return this.GetValue(ImpressionGroupeeCommandProperty); }
        }

        #endregion

    }
}
