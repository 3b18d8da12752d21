/*
 * Adds documents to the shipment being edited and produces or prints the movement titles of its
 * selected documents. To add documents, the user picks them in a selection dialog. A shipment with
 * no documents yet is loaded whole from the picked ids. Otherwise, only ids not already present
 * are loaded, appended to the document list and to the transport bill lines, regrouped, and given
 * packaging and palletisation. The movement title command saves pending changes first, then builds
 * titles, stores them, flags the documents and opens the title form. Each command collects its
 * outcome in a BusinessResult passed to ThrowBusinessResult at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using IP.CFGComMgt.Client;
using IP.CFGComMgt.Entities;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GatewayComponentModel.Data;
using Lanlavik.GatewayComponentModel.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parameters;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.UIEditeur;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.Expeditions;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Documents.SaisieDocument;
using Lanlavik.GC.GestionCom.Entities.Documents;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Entities.Produits;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits.SaisieProduit;
using Lanlavik.GC.GestionCom.Produits.SelectionProduit;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers.SaisieTiers;
using Lanlavik.GC.GestionCom.Tiers.SelectionTiers;
using Lanlavik.GC.UIEntities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Prototype.CFGIP;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    using DocumentChargementEnum = Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum;
    using DocumentDetailChargementEnum = Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum;
    /// <summary>
    /// Module de saisie d'ue expédition comprenant une liste des expéditions.
    /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        /// <summary>
        /// Builds an unsaved shipment: a fresh Guid, the current local time, and the number that
        /// follows the counter read from paramExped, with one DocumentExpedition link per id.
        /// Duplicate ids are kept as given, and an empty list yields a shipment with no links.
        /// </summary>
        private Expedition CreerNouvelleExpedition(List<Guid> listeDocumentId, ParamExped paramExped)
        {
            Expedition nouvelleExpedition = new Expedition();
            nouvelleExpedition.Id = Guid.NewGuid();
            nouvelleExpedition.DtExpedition = DateTime.Now;
            // The counter itself is not changed here. With CompteurExpedition = 41, both the
            // shipment number and NrExped become 42.
            nouvelleExpedition.Nr = paramExped.CompteurExpedition + 1;
            // The module keeps the same number in NrExped so that other code on this module can
            // read it after creation.
            NrExped = paramExped.CompteurExpedition + 1;

            foreach (Guid documentId in listeDocumentId)
            {
                nouvelleExpedition.DocumentsExpeditions.Add(new Documents.DocumentExpedition { DocumentId = documentId });
            }

            return nouvelleExpedition;
        }

        /// <summary>
        /// Ajoute un document courant à l'expédition courante
        /// </summary>
        public ViewCommand AjouterDocumentCommand
        {
            get
            {
                return GetValue<ViewCommand>(AjouterDocumentCommandProperty);
            }
        }

        /// <summary>
        /// Handles both a fresh shipment and adding to one that already has documents. In both
        /// cases it ends by choosing a tab, warning about multi-document pallets, refreshing the
        /// parcel and pallet counts and reporting the merged result.
        /// </summary>
        private static void AjouterDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            List<Guid> listeDocumentId = new List<Guid>();
            ParamSelectionExpedition param = new ParamSelectionExpedition(e.EntityView);
            DialogResult dialogResult = UIFormProxy<SelectionExpeditionFormProxy>.Instance.ShowDialog(param);
            // If the dialog is cancelled or returns no ids, the handler leaves at once. The tab,
            // the counts and the shipment are then all left unchanged.
            if (dialogResult == DialogResult.Cancel || param.DocumentsId.IsNullOrEmpty())
            {
                return;
            }

            listeDocumentId.AddRange(param.DocumentsId);

            BusinessResult result = new BusinessResult();
            bool estPaletteMultiDoc = false;
            // The full-load path is taken only when the document collection is both empty and
            // unmodified. A collection that was emptied by pending edits goes through the append
            // path instead.
            if (!e.EntityView.CurrentItem.Documents.IsModified && e.EntityView.CurrentItem.Documents.IsEmpty)
            {
                BusinessResult chargerResult = new BusinessResult();
                try
                {
                    // The flag is set only while ChargerExpedition runs. The finally block resets
                    // it even if loading or ThrowBusinessResult throws.
                    e.EntityView._estEnCoursDeSelection = true;
                    e.EntityView.ChargerExpedition(listeDocumentId, chargerResult);
                    // Load errors are reported here. On this path result stays empty, so the final
                    // ThrowBusinessResult adds nothing to them.
                    e.EntityView.ThrowBusinessResult(chargerResult);
                }
                finally
                {
                    e.EntityView._estEnCoursDeSelection = false;
                }
            }
            else
            {
                //On supprimme ceux déja chargé dans cette expédition
                listeDocumentId = listeDocumentId.Where(x => !e.EntityView.CurrentItem.ListeDocumentId.Contains(x)).ToList();
                // If every picked id is already in the shipment, nothing is loaded, but the tab
                // selection and the count refresh below still run.
                if (listeDocumentId.Any())
                {
                    // On recupère les documents non chargé
                    var listeIdFiltre = e.EntityView.RecupererDocumentAChargerPourAjoutDocumentAExpeditionCourrante(listeDocumentId);

                    //On charge les docs en listes
                    BusinessResult listeDocResult;
                    // Only header parts are requested, with no detail lines. The same flags serve
                    // both the batch load and each per-document lookup below.
                    var docChargerEnum = DocumentChargementEnum.Entetes
                        | DocumentChargementEnum.EnteteTiers
                        | DocumentChargementEnum.EnteteLivraison
                        | DocumentChargementEnum.EnteteInformation
                        | DocumentChargementEnum.EnteteFinancier;
                    // The batch load covers only ids not yet in CurrentItem.Documents. If it
                    // fails, no document is added and the errors surface at the end of the
                    // handler.
                    e.EntityView.InstanceFor<Documents.DocumentUIService>().ChargerListeDocuments(listeIdFiltre.ToList(), docChargerEnum, DocumentDetailChargementEnum.AucunDetail, out listeDocResult);
                    result.Merge(listeDocResult);

                    if (result.IsSuccess)
                    {
                        // Takes a snapshot of the documents already selected. Each newly added
                        // document is appended so that the whole set can be selected again once
                        // regrouping is done.
                        var selectedItems = e.EntityView.CurrentItem.Documents.SelectedItems.ToList();
                        BusinessResult documentsResult = new BusinessResult();
                        foreach (var item in listeDocumentId)
                        {
                            // The outcome of each document is collected in documentsResult; a
                            // document that fails is skipped and the loop goes on with the next
                            // one.
                            BusinessResult documentResult;
                            var documentBase = e.EntityView.InstanceFor<Documents.DocumentUIService>().DonnerDocumentBaseParId(item, docChargerEnum, DocumentDetailChargementEnum.AucunDetail, out documentResult);
                            documentsResult.Merge(documentResult);
                            // A failed or null document is skipped without stopping the loop. Its
                            // errors are held in documentsResult and merged only after packaging
                            // has run.
                            if (documentResult.IsSuccess && documentBase != null)
                            {
                                // The flag only accumulates, so one multi-document pallet among
                                // the added documents is enough to raise the warning at the end.
                                estPaletteMultiDoc = DocumentPartagePaletteAvecAutreDoc(estPaletteMultiDoc, documentBase);

                                // on ajoute le document à l'expedition
                                e.EntityView.CurrentItem.Documents.AddEntityWithoutMove(new SelectionDocumentId
                                {
                                    DocumentId = item,
                                    ChargementDocumentAppelant = ExpeditionCst.ChargementDocumentAppelantEnum.DocumentExpedition,

                                    RemarquesLivraison = documentBase.DocumentLivraison.RemarquesLivraison,
                                    ConsignesPreparation = documentBase.DocumentLivraison.ConsignesPreparation,
                                });

                                // on ajoute les lignes document à la ligne Bon Transport recap & detail.
                                e.EntityView.AjouterDocumentGestionLignesBonTransport(item, documentBase);

                                // Finds the view of the entry just added so it can be selected
                                // again later. A null here is tolerated by
                                // SelectionnerDocumentApresAjout.
                                var newDocument = e.EntityView.CurrentItem.Documents.FirstOrDefault(d => GuidHelper.IsEqual(d.DocumentId, item));
                                selectedItems.Add(newDocument);
                            }
                        }

                        //Grouper Document
                        AppliquerRegroupement(e.EntityView.CurrentItem);
                        // Selection is restored only after both the document regrouping and the
                        // transport bill regrouping have been applied.
                        e.EntityView.AppliquerRegroupementBonTransport();

                        foreach (var document in selectedItems)
                        {
                            SelectionnerDocumentApresAjout(document);
                        }
                        // les colis non paettisé
                        var listeDocumentsIdSansColisage = ExpeditionUIRules.RenvoyerListeDocumentIdSansColisage(e.EntityView.CurrentItem);

                        BusinessResult colisageResult;
                        // Asks the service for stored packaging of the documents that still have
                        // none in this shipment, so that existing packaging is not loaded twice.
                        var listeColisages = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(listeDocumentsIdSansColisage, out colisageResult);
                        result.Merge(colisageResult);

                        // If the service returns no packaging or fails, the current packaging and
                        // palletisation stay as they are.
                        if (result.IsSuccess && listeColisages != null && listeColisages.Count > 0)
                        {
                            foreach (var colis in listeColisages)
                            {
                                // Loaded parcels are attached to the current shipment id before
                                // they are converted and added.
                                colis.ExpeditionId = e.EntityView.CurrentItem.Id;
                            }
                            e.EntityView.CurrentItem.ColisageUI.AddRangeEntityWithoutMove(ColisageTransformation.ColisageEnColisageUI(listeColisages));
                            // Palletisation is computed on a deep copy of the updating entity's
                            // palletisations. The live PalettisationsUI list is replaced only if
                            // InitialiserColisNonPal succeeds.
                            var palettisationsUI = CloneableManager.DeepCopy(e.EntityView.CurrentItem.UpdatingEntity.PalettisationsUI);
                            BusinessResult colisNonPalResult;
                            var colisNonPalettisesUI = PalettisationTransformation.InitialiserColisNonPal(ColisageTransformation.ColisageEnColisageUI(listeColisages), palettisationsUI, e.EntityView.InstanceFor<Documents.DocumentUIService>(), e.EntityView.InstanceFor<Tiers.ClientBaseUIService>(), e.EntityView.InstanceFor<Produits.PaletteUIService>(), e.EntityView.InstanceFor<Produits.PaletteStdUIService>(), out colisNonPalResult);
                            result.Merge(colisNonPalResult);
                            if (result.IsSuccess)
                            {
                                e.EntityView.CurrentItem.ColisNonPalettises.AddRangeEntityWithoutMove(colisNonPalettisesUI);
                                // The list is cleared and refilled instead of merged, so after
                                // this step it holds exactly the recomputed palletisations.
                                e.EntityView.CurrentItem.PalettisationsUI.Clear();
                                e.EntityView.CurrentItem.PalettisationsUI.AddRangeEntityWithoutMove(palettisationsUI);
                            }
                        }

                        listeDocumentsIdSansColisage.Clear();
                        // The list is computed again once stored packaging has been added. Only
                        // documents that still have no packaging are handed to the automatic
                        // packaging command.
                        listeDocumentsIdSansColisage = ExpeditionUIRules.RenvoyerListeDocumentIdSansColisage(e.EntityView.CurrentItem);
                        if (listeDocumentsIdSansColisage.Any())
                        {
                            e.EntityView.ColisageAutoCommand.Execute(listeDocumentsIdSansColisage);
                        }
                        // Per-document lookup errors are merged last. They are shown together with
                        // any load or packaging errors in the single ThrowBusinessResult call.
                        result.Merge(documentsResult);
                    }
                }
            }

            // Runs on both paths, so after any successful pick a shipment with no tab chosen opens
            // on its documents tab.
            if (e.EntityView.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.Aucun)
            {
                e.EntityView.CurrentItem.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.Documents;
            }

            // The warning is shown once, whatever the number of affected documents. Both shipment
            // flags are then set to true.
            if (estPaletteMultiDoc) // Palette multidoc promise à une incohérence pour l'instant, on doit préciser le mode de chargement pour palettes multidoc, on informe l'utilisateur
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.ChargementExpeditionIncompletePaletteMultiDoc"), MessageBoxButton.OK);
                e.EntityView.CurrentItem.EstFusionExpedition = true;
                e.EntityView.CurrentItem.EstAjoutDocMultiPalette = true;
            }
            // The counts are refreshed even when nothing was added, before any error is raised.
            e.EntityView.RaffraichirNbColisEtPalette();
            e.EntityView.ThrowBusinessResult(result);
        }

        /// <summary>
        /// S'assure qu'un document est en édition et sélectionné
        /// </summary>
        /// <param name="document"></param>
        private static void SelectionnerDocumentApresAjout(SelectionDocumentIdView document)
        {
            // A null entry, such as a document that could not be found after adding, is ignored.
            if (document == null) return;

            // An edit already in progress is not restarted, and a selection already set is not
            // reassigned.
            if (!document.IsEditing)
            {
                document.BeginEdit();
            }

            if (!document.IsSelected)
            {
                document.IsSelected = true;
            }
        }

        /// <summary>
        /// Works as an OR accumulator: it returns true if the incoming value is true or if the
        /// document's delivery part is flagged as a multi-document pallet. For example, false with
        /// a flagged document gives true, and true with an unflagged one stays true. A null
        /// DocumentLivraison leaves the value unchanged.
        /// </summary>
        private static bool DocumentPartagePaletteAvecAutreDoc(bool estPaletteMultiDoc, Documents.DocumentBase documentBase)
        {
            if (documentBase.DocumentLivraison != null && documentBase.DocumentLivraison.EstPaletteMultiDoc)
            {
                estPaletteMultiDoc = true;
            }

            return estPaletteMultiDoc;
        }

        /// <summary>
        /// Récupère les documents non chargés
        /// </summary>
        /// <param name="listeDocumentId"></param>
        /// <returns></returns>
        internal HashSet<Guid> RecupererDocumentAChargerPourAjoutDocumentAExpeditionCourrante(List<Guid> listeDocumentId)
        {
            // The HashSet removes repeated ids. For example, with [A, B, A] and B already in the
            // shipment, the result is {A}.
            HashSet<Guid> listeIdFiltre = new HashSet<Guid>();
            foreach (Guid guid in listeDocumentId)
            {
                // Compares with the views in CurrentItem.Documents, using GuidHelper.IsEqual to
                // compare ids.
                if (!CurrentItem.Documents.Any(d => GuidHelper.IsEqual(d.DocumentId, guid)))
                {
                    listeIdFiltre.Add(guid);
                }
            }

            return listeIdFiltre;
        }

        /// <summary>
        /// Does nothing when the recap list is null. Otherwise it adds a detail line for the
        /// document, creates or updates the recap line of its carrier, and selects the new detail
        /// line.
        /// </summary>
        internal void AjouterDocumentGestionLignesBonTransport(Guid documentId, Documents.DocumentBase documentBase)
        {
            if (CurrentItem.LignesBonTransportRecap != null)
            {
                // On ajoute la ligne document à l'ensemble des lignes ListeDetail.
                CurrentItem.LignesBonTransportDetail.AddEntity(new SelectionDocumentId
                {
                    DocumentId = documentId,
                    ChargementDocumentAppelant = ExpeditionCst.ChargementDocumentAppelantEnum.BonTransport,
                    RemarquesLivraison = documentBase.DocumentLivraison.RemarquesLivraison,
                });
                // Returns the first detail line with this id. If a line for the same document
                // already existed, that earlier line is updated and selected.
                var ligneSelectionDocumentId = CurrentItem.LignesBonTransportDetail.FirstOrDefault(l => GuidHelper.IsEqual(l.DocumentId, documentId));

                // On ajoute la document à la ligne Prendre en charge du tab Bon transport
                Guid transporteurId = ligneSelectionDocumentId.Document?.DocumentTiers?.TransporteurId ?? Guid.Empty;
                // Documents with no document, third party or carrier fall back to Guid.Empty. They
                // therefore all share one recap line keyed by an empty carrier id.
                if (CurrentItem.LignesBonTransportRecap.Any(l => GuidHelper.IsEqual(l.TransporteurId, transporteurId)))
                {
                    // An existing carrier line is updated through MajLigneBonTransportRecap.
                    // Otherwise a new line is added that carries only the carrier id.
                    CurrentItem.MajLigneBonTransportRecap(CurrentItem.LignesBonTransportRecap.FirstOrDefault(l => GuidHelper.IsEqual(l.TransporteurId, transporteurId)));
                }
                else
                {
                    CurrentItem.LignesBonTransportRecap.AddEntity(new LigneBonTransportUI { TransporteurId = transporteurId });
                }
                // Selecting the detail line ties the document to the carrier's recap line on the
                // transport bill tab.
                ligneSelectionDocumentId.IsSelected = true;
            }
        }

        /// <summary>
        /// Imprime le mouvement associé au document sélectionné.
        /// </summary>
        public ViewCommand TitreMvtCommand
        {
            get
            {
                return GetValue<ViewCommand>(TitreMvtCommandProperty);
            }
        }

        /// <summary>
        /// Saves first, then builds titles for the selected documents and stores them. It then
        /// marks eligible documents as edited and opens the title form on every title of the
        /// selected documents.
        /// </summary>
        private static void TitreMvtCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // save starts as true, so a view that cannot be recorded goes straight on. If saving
            // returns false, nothing else happens and no result is raised.
            bool save = true;
            if (e.EntityView.IsRecordable)
            {
                save = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
            }
            if (save)
            {
                // result is assigned by each out call, so before the Merge below it holds only the
                // outcome of the latest call.
                BusinessResult result;

                // Chargement des informations de titre mouvement des documents sélectionnés de l'expédition courante
                List<InfosTitreMvtInterop> listeInfosTitreMvtInterop = GestionCom.Interop.DocumentInteropServiceProxy.Instance.ChargerListeInfosTitreMvtInterop(e.EntityView.CurrentItem.ListeDocumentIdSelectionne, out result);

                // On provoque la génération et sauvegarde des titres mouvements en base des documents ou certaine conditions sont remplie
                if (result.IsSuccess && listeInfosTitreMvtInterop != null && listeInfosTitreMvtInterop.Count > 0)
                {
                    // Récupère le destinataire des titres mouvements
                    Documents.FournisseurTitreMouvement fournisseurTitreMouvement = ServiceProviderHelper<Documents.ITitreMouvementService>.Instance.RenseignerFournisseurDonnees(listeInfosTitreMvtInterop, InfosDossierUIContext.DefaultContext.PaysSocieteCourante, InfosAppliUIContext.DefaultContext.EstAppliFrance, out result);

                    // Titles are built only when a recipient was found. Information rows that
                    // convert to null are skipped.
                    if (result.IsSuccess && fournisseurTitreMouvement != null)
                    {
                        // Construction des titres mouvements
                        List<Documents.TitreMouvement> listeTitreMouvement = new List<Documents.TitreMouvement>();
                        foreach (InfosTitreMvtInterop currentInfosTitreMvt in listeInfosTitreMvtInterop)
                        {
                            Documents.TitreMouvement titreMouvement = Documents.TitreMouvementTransformation.InfosTitreMvtVersTitreMouvement(currentInfosTitreMvt, fournisseurTitreMouvement);

                            if (titreMouvement != null)
                            {
                                listeTitreMouvement.Add(titreMouvement);
                            }
                        }

                        // Sauvegarde des titres mouvements construits uniquement s'il y en a
                        if (EnumerableHelper.IsNotNullOrEmpty(listeTitreMouvement))
                        {
                            // The service is called only when at least one title was built. Its
                            // outcome is merged into the current result.
                            result.Merge(ServiceProviderHelper<Documents.ITitreMouvementService>.Instance.SauverListeTitreMouvement(listeTitreMouvement));
                        }
                    }
                }

                // Mise à jour des documents traités comme editée DAA/SA après génération des titres mouvements
                if (result.IsSuccess)
                {
                    // This runs whenever result is successful, including when no title information
                    // was returned. In that case eligible selected documents are still flagged.
                    foreach (SelectionDocumentIdView currentDocumentExpedition in e.EntityView.CurrentItem.Documents)
                    {
                        if (currentDocumentExpedition.IsSelected)
                        {
                            // A null EstDAADSAEditee counts as not edited. Documents already
                            // flagged or not eligible are left as they are.
                            if (!currentDocumentExpedition.EstDAADSAEditee.GetValueOrDefault(false) && currentDocumentExpedition.Document.DocumentInformation.EstEligibleTitreMouvement)
                            {
                                // EndEdit is called only on an edit opened here, so a document
                                // that was already being edited stays in edit.
                                bool estEditing = false;
                                if (!currentDocumentExpedition.IsEditing)
                                {
                                    currentDocumentExpedition.BeginEdit();
                                    estEditing = true;
                                }
                                currentDocumentExpedition.EstDAADSAEditee = true;
                                if (estEditing)
                                {
                                    currentDocumentExpedition.EndEdit();
                                }
                            }
                        }
                    }
                }

                List<Guid> listeTitres = null;
                // On récupère les titres Mouvements déjà générés ou non pour les documents de l'expedition courante
                if (result.IsSuccess)
                {
                    BusinessResult titresResult;
                    // The title ids are loaded again for all selected documents, so titles
                    // generated earlier appear in the form along with the new ones.
                    listeTitres = ServiceProviderHelper<Documents.ITitreMouvementService>.Instance.ChargerTitresMvtIdParDocumentsId(e.EntityView.CurrentItem.ListeDocumentIdSelectionne, out titresResult);
                    result.Merge(titresResult);

                    if (result.IsSuccess)
                    {
                        Documents.ParamTitreMouvement paramTitreMouvement = new Documents.ParamTitreMouvement(listeTitres, true);
                        UIFormProxy<Documents.SaisieTitreMouvementFormProxy>.Instance.Show(paramTitreMouvement);
                    }
                }

                // Load, build and save errors are raised together after the form has been shown or
                // skipped.
                e.EntityView.ThrowBusinessResult(result);
            }
        }

        /// <summary>
        /// Imprime les titres mouvements dont id sont passés en paramètres.
        /// </summary>
        public ViewCommand ImprimerTitreCommand
        {
            get
            {
                return GetValue<ViewCommand>(ImprimerTitreCommandProperty);
            }
        }

        /// <summary>
        /// Loads the existing titles of the selected documents, converts them back to interop data
        /// and prints them. A message is shown when the selected documents have no title.
        /// </summary>
        private static void ImprimerTitreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult businessResult;
            List<Guid> listeTitres = ServiceProviderHelper<Documents.ITitreMouvementService>.Instance.ChargerTitresMvtIdParDocumentsId(e.EntityView.CurrentItem.ListeDocumentIdSelectionne, out businessResult);
            result.Merge(businessResult);

            // The message branch below is reached only when loading succeeded but found no titles.
            // A failed load only raises its errors.
            if (result.IsSuccess && listeTitres != null && listeTitres.Count > 0)
            {
                Documents.FournisseurTitreMouvement fournisseurTitreMouvement = ServiceProviderHelper<Documents.ITitreMouvementService>.Instance.ChargerListeTitreMouvementParId(listeTitres, out businessResult);
                result.Merge(businessResult);

                List<InfosTitreMvtInterop> listeInfosTitreMvtInterop = new List<InfosTitreMvtInterop>();

                // If the titles exist but the recipient data comes back empty or fails, nothing is
                // printed and no message is shown.
                if (result.IsSuccess && fournisseurTitreMouvement != null && fournisseurTitreMouvement.ListeTitreMouvementDocument != null && fournisseurTitreMouvement.ListeTitreMouvementDocument.Count > 0)
                {
                    foreach (Documents.TitreMouvementDocument titreMouvementDocument in fournisseurTitreMouvement.ListeTitreMouvementDocument)
                    {
                        // Each title is converted with the company list of the loaded data. Rows
                        // that convert to null are skipped.
                        InfosTitreMvtInterop infosTitreMvtInterop = Documents.TitreMouvementTransformation.TitreMouvementVersInfosTitreMvt(titreMouvementDocument, fournisseurTitreMouvement.ListeSociete);
                        if (infosTitreMvtInterop != null)
                        {
                            listeInfosTitreMvtInterop.Add(infosTitreMvtInterop);
                        }
                    }
                }

                if (listeInfosTitreMvtInterop.Count > 0)
                {
                    // Printing is called once with the whole list, and only when at least one row
                    // was converted.
                    GestionCom.Interop.TitreMouvementInteropServiceProxy.Instance.ImprimerListeTitreMouvement(listeInfosTitreMvtInterop);
                }
            }
            else if (result.IsSuccess && (listeTitres == null || listeTitres.Count == 0))
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.PasTitreMvt"), MessageBoxButton.OK);
            }

            e.EntityView.ThrowBusinessResult(result);
        }

        /// <summary>
        /// Lance la modification d'une facture.
        /// </summary>
        public ViewCommand ModifierFactureCommand
        {
            get
            {
                return GetValue<ViewCommand>(ModifierFactureCommandProperty);
            }
        }
    }
}
