/*
 * Runs the grouped print command of the shipment entry screen and loads a shipment from a list of
 * document ids. The print handler saves pending edits and shows a dialog of print choices. It then
 * runs the chosen prints in a fixed order, passing each print's return info to the next, and stops
 * on an error or a user abandon. Loading finds the shipments linked to the documents, merges them
 * or builds a new one, and converts it to the UI model. It exposes that model through
 * ExpeditionUIACharger only while Manager.Add runs, then refreshes hour, packaging, sort order and
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.ContextMessages;
using Lanlavik.GC.Common;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UI.EntitiesExtension;
using Lanlavik.GC.Lookup.Entities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Expeditions
{
  public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
  {

    /// <summary>
    /// Handler of the grouped print command. Every print block checks the shared result, the user's
    /// choice and the abandon flag, so the first failure or abandon skips every later print. The
    /// order is packaging proposal, shipping slip, shipping notice, product preparation, transport
    /// note, article labels, parcel labels, pallet labels.
    /// </summary>
    private static void ImpressionGroupeeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
    {
      // Collects the errors of every print step; it is passed to ThrowBusinessResult at the end on
      // every path, including a failed save or a cancelled dialog.
      BusinessResult businessResult = new BusinessResult ();

      bool isOk = true;


      // Pending changes are saved before printing; if the save returns false, nothing is printed
      // and the still-empty result is reported.
      if (e.EntityView.IsRecordable)
      {
        isOk = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
      }

      if (isOk)
      {
        // The dialog model is built from the shipment parameters, and its Est* flags decide which
        // prints run.
        ImpressionGroupeeExpeditionUI impressionGroupeeExpeditionUI = ExpeditionTransformation.ParamExpedVersImpressionGroupeeExpeditionUI(e.EntityView.ParamExpedition);


        DialogResult dialogResul = ImpressionGroupeeExpeditionFormProxy.Instance.ShowDialog(impressionGroupeeExpeditionUI);

        if (dialogResul == DialogResult.OK)
        {
          // Starts false and is refreshed from InfoRetour.Abandon after each document print and
          // after the transport note.
          bool annulationImpressionUtilisateur = false;

          // Null at first, so the first print that runs receives a null InfoRetour; each later
          // print receives the InfoRetour returned by the previous one.
          RetourImpressionExpedition retourImpressionExpedition = null;

          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimePropositionColisage && !annulationImpressionUtilisateur)
          {
            using (ImpressionPropositionColisage impressionPropositionColisage = new ImpressionPropositionColisage())
            {
              impressionPropositionColisage.SetContext(e.EntityView.Context);
              retourImpressionExpedition = impressionPropositionColisage.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), retourImpressionExpedition?.InfoRetour, true, out BusinessResult impressionPropositionBr);

              businessResult.Merge(impressionPropositionBr);
            }

            // A missing return or missing info counts as not abandoned, thanks to the
            // null-conditional chain ending in false.
            annulationImpressionUtilisateur = retourImpressionExpedition?.InfoRetour?.Abandon ?? false;

            if (!annulationImpressionUtilisateur)
            {
              // Only selected documents are flagged as printed, and only when the flag is not
              // already true.
              foreach (var item in e.EntityView.CurrentItem.Documents.Where(d => d.IsSelected))
              {
                if (!item.EstPropositionColisageEditee.Value)
                {
                  // An edit is opened only when the item is not already editing, and only an edit
                  // opened here is closed, so an edit already in progress is left to its owner.
                  var isInEdit = false;

                  if (!item.IsEditing)
                  {
                    item.BeginEdit();
                    isInEdit = true;
                  }

                  item.EstPropositionColisageEditee = true;

                  if (isInEdit)
                  {
                    item.EndEdit();
                  }
                }
              }
            }
          }

          // The shipping slip also receives the visual packaging list, and it runs only if the
          // proposal step left no error or abandon.
          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeBordereauExpedition && !annulationImpressionUtilisateur)
          {
            using (ImpressionBordereauExpedition impressionBordereauExpedition = new ImpressionBordereauExpedition())
            {
              impressionBordereauExpedition.SetContext(e.EntityView.Context);
              retourImpressionExpedition = impressionBordereauExpedition.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), e.EntityView.ListeVisuelleColisage(true), null, retourImpressionExpedition?.InfoRetour, true, out BusinessResult impressionBordereauBr);

              businessResult.Merge(impressionBordereauBr);
            }

            annulationImpressionUtilisateur = retourImpressionExpedition?.InfoRetour?.Abandon ?? false;

            if (!annulationImpressionUtilisateur)
            {

              foreach (var item in e.EntityView.CurrentItem.Documents.Where(d => d.IsSelected))
              {

                if (!item.EstBordereauExpeditionEditee.Value)
                {
                  var isInEdit = false;

                  if (!item.IsEditing)
                  {
                    item.BeginEdit();
                    isInEdit = true;
                  }
                  item.EstBordereauExpeditionEditee = true;

                  if (isInEdit)
                  {
                    item.EndEdit();
                  }
                }
              }
            }
          }

          // Same pattern for the shipping notice: print, merge errors, read the abandon flag, then
          // flag the selected documents.
          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeAvisExpedition && !annulationImpressionUtilisateur)
          {
            using (ImpressionAvisExpedition impressionAvisExpedition = new ImpressionAvisExpedition())
            {
              impressionAvisExpedition.SetContext(e.EntityView.Context);
              retourImpressionExpedition = impressionAvisExpedition.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), e.EntityView.ListeVisuelleColisage(true), null, retourImpressionExpedition?.InfoRetour, true, out BusinessResult impressionAvisBr);

              businessResult.Merge(impressionAvisBr);
            }

            annulationImpressionUtilisateur = retourImpressionExpedition?.InfoRetour?.Abandon ?? false;

            if (!annulationImpressionUtilisateur)
            {
              foreach (var item in e.EntityView.CurrentItem.Documents.Where(d => d.IsSelected))
              {
                if (!item.EstAvisExpeditionEditee.Value)
                {
                  var isInEdit = false;

                  if (!item.IsEditing)
                  {
                    item.BeginEdit();
                    isInEdit = true;
                  }

                  item.EstAvisExpeditionEditee = true;

                  if (isInEdit)
                  {
                    item.EndEdit();
                  }
                }
              }
            }
          }

          // Same pattern for product preparation, the last print that flags documents.
          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimePreparationProduit && !annulationImpressionUtilisateur)
          {
            using (ImpressionPreparationProduit impressionPreparationProduit = new ImpressionPreparationProduit())
            {
              impressionPreparationProduit.SetContext(e.EntityView.Context);
              retourImpressionExpedition = impressionPreparationProduit.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), retourImpressionExpedition?.InfoRetour, true, out BusinessResult impressionPreparationProduitsBr);

              businessResult.Merge(impressionPreparationProduitsBr);
            }

            annulationImpressionUtilisateur = retourImpressionExpedition?.InfoRetour?.Abandon ?? false;

            if (!annulationImpressionUtilisateur)
            {
              foreach (var item in e.EntityView.CurrentItem.Documents.Where(d => d.IsSelected))
              {
                if (!item.EstPreparationProduitsEditee.Value)
                {
                  var isInEdit = false;

                  if (!item.IsEditing)
                  {
                    item.BeginEdit();
                    isInEdit = true;
                  }

                  item.EstPreparationProduitsEditee = true;

                  if (isInEdit)
                  {
                    item.EndEdit();
                  }
                }
              }
            }
          }

          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeBonTransport && !annulationImpressionUtilisateur)
          {
            // The transport note returns only an InfoRetour, so a holder is created when no
            // earlier print produced one.
            if (retourImpressionExpedition == null)
            {
              retourImpressionExpedition = new RetourImpressionExpedition ();
            }

            retourImpressionExpedition.InfoRetour = e.EntityView.ImprimerBonTransport(retourImpressionExpedition?.InfoRetour, out BusinessResult impressionBonTransportBr);

            businessResult.Merge(impressionBonTransportBr);

            // This is the last step that updates the abandon flag; an abandon during the label
            // prints below does not stop the later label prints, only an error does.
            annulationImpressionUtilisateur = retourImpressionExpedition?.InfoRetour?.Abandon ?? false;
          }

          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeEtiquetteArticle && !annulationImpressionUtilisateur)
          {
            if (retourImpressionExpedition == null)
            {
              retourImpressionExpedition = new RetourImpressionExpedition();
            }

            // Article labels are printed for the whole view; no document flag is changed.
            e.EntityView.ImprimerEtiquetteArticle(true, out BusinessResult imprimerEtiquetteArticleBr);

            businessResult.Merge(imprimerEtiquetteArticleBr);
          }

          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeEtiquetteColis && !annulationImpressionUtilisateur)
          {
            if (retourImpressionExpedition == null)
            {
              retourImpressionExpedition = new RetourImpressionExpedition();
            }

            e.EntityView.ImprimerEtiquettesColis(true, out BusinessResult imprimerEtiquetteColisBr);

            businessResult.Merge(imprimerEtiquetteColisBr);
          }

          // Pallet labels come last and depend only on the result and the abandon flag of the
          // steps before.
          if (businessResult.IsSuccess && impressionGroupeeExpeditionUI.EstImprimeEtiquettePalette && !annulationImpressionUtilisateur)
          {
            e.EntityView.ImprimerEtiquettePalette(true, out BusinessResult imprimerEtiquettePaletteBr);

            businessResult.Merge(imprimerEtiquettePaletteBr);
          }
        }
      }
      // Reports every merged error of the save, print and label steps at once.
      e.EntityView.ThrowBusinessResult(businessResult);

    }


    /// <summary>
    /// Returns the UI shipment for the given documents, or null when a service call fails before
    /// conversion. The out flags report whether an existing single numbered shipment was loaded and
    /// whether several shipments were merged.
    /// </summary>
    private ExpeditionUI ChargerExpeditionSelonDocumentsId(List<Guid> listeDocumentId, BusinessResult br, out bool existeExpedition, out bool estExpeditionIssueMultiExpedition)
    {
      // Asks the service for the ids of the shipments linked to these documents; its errors go
      // into br, and a failure there skips both branches.
      var expeditionId = ServiceProviderHelper<IExpeditionService>.Instance.ChargerExpeditionsIdParDocumentsId(listeDocumentId, out BusinessResult brExpeditionId);

      br.Merge(brExpeditionId);

      ExpeditionUI expeditionUIACharger = null;

      existeExpedition = false;

      estExpeditionIssueMultiExpedition = false;

      // A null or empty id list, with no error, leads to the new-shipment branch below.
      if (br.IsSuccess && expeditionId != null && expeditionId.Count > 0)
      {
        ExpeditionChargementEnum expeditionChargement = ExpeditionChargementEnum.Documents 
                                                        | ExpeditionChargementEnum.Colisage 
                                                        | ExpeditionChargementEnum.ClientUI 
                                                        | ExpeditionChargementEnum.CheminColisage 
                                                        | ExpeditionChargementEnum.HeaderFooter;

        // Every shipment id maps to the same full document list, so each shipment is loaded with
        // respect to all requested documents.
        var dicoExpRepondantAuxDocuments = new Dictionary<Guid, List<Guid>>();

        foreach (var id in expeditionId)
        {
          dicoExpRepondantAuxDocuments.Add(id, listeDocumentId);
        }

        var expeditionLstACharger = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeExpeditionParId(dicoExpRepondantAuxDocuments, expeditionChargement, out bool isExpeditionIncompleteMultiPalette, out BusinessResult brListeExpedition);

        br.Merge(brListeExpedition);

        // More than one loaded shipment marks the result as coming from several shipments, even
        // though they are merged into one below.
        if (expeditionLstACharger != null && expeditionLstACharger.Count > 1)
        {
          estExpeditionIssueMultiExpedition = true;
        }

        Expedition expeditionACharger = ExpeditionTransformation.FusionnerListeExpeditionsVersExpedition(expeditionLstACharger);

        if (isExpeditionIncompleteMultiPalette)
        {
          DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.ChargementExpeditionIncompleteMultiPalette"), MessageBoxButton.OK);
        }

        // A merged shipment with number 0 has no number yet; it takes the next counter value, for
        // example counter 41 gives 42, and NrExped follows. The counter itself is not changed
        // here.
        if (expeditionACharger.Nr == 0)
        {
          ParamExped paramExped = InstanceFor<ParamExpedUIService>().DonnerElement(out BusinessResult brParamExped);

          br.Merge(brParamExped);

          if (br.IsSuccess)
          {
            expeditionACharger.Nr = paramExped.CompteurExpedition + 1 ;
            NrExped = paramExped.CompteurExpedition + 1;
          }
        }
        else
        {
          existeExpedition = true;
        }

        // With several shipment ids the shipment counts as new even when numbered, so the caller
        // stamps the current date and opens an edit.
        if (expeditionId.Count > 1)
        {
          existeExpedition = false;
        }

        // Packaging lines with different settings cannot be shown together. An error is added and
        // the packaging is cleared, but the shipment is still converted so the screen can load.
        if (!ColisageRules.VerifierParametrageIdentiqueColisage(expeditionACharger.Colisages))
        {
          br.AddError(BusinessErrorKindsGestionCom.Expedition.ParamsColisageDifferents, BusinessErrorResGestionCom.Expedition.ParamsColisageDifferents);
          expeditionACharger.Colisages.Clear();
        }

        expeditionUIACharger = ExpeditionTransformation.ExpeditionVersExpeditionUI(expeditionACharger, InstanceFor<ProduitBaseUIService>(), InstanceFor<DocumentUIService>(), InstanceFor<ClientBaseUIService>(), InstanceFor<PaletteUIService>(), InstanceFor<PaletteStdUIService>(), out BusinessResult transformationBr);

        br.Merge(transformationBr);
      }

      else if (br.IsSuccess)
      {
        ParamExped paramExped = InstanceFor<ParamExpedUIService>().DonnerElement(out BusinessResult brParamExped);

        br.Merge(brParamExped);

        if (br.IsSuccess)
        {
          // New shipment built from the documents and parameters; its packaging comes from the
          // documents' own packaging lines.
          Expedition expedition = CreerNouvelleExpedition(listeDocumentId, paramExped);

          var listeColisage = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(listeDocumentId, out BusinessResult brColisage);

          br.Merge(brColisage);

          if (br.IsSuccess && listeColisage != null && listeColisage.Count > 0)
          {
            expedition.Colisages.AddRange(listeColisage);
          }

          ExpeditionTransformation.RemplacerIdentifiantExpedition(expedition, expedition.Id);

          InstanceFor<ExpeditionLookupUIService>().InvaliderListe();

          // Conversion happens only if the parameters and packaging loaded without error;
          // otherwise null is returned with the errors in br.
          if (br.IsSuccess)
          {

            if (!ColisageRules.VerifierParametrageIdentiqueColisage(expedition.Colisages))
            {
              br.AddError(BusinessErrorKindsGestionCom.Expedition.ParamsColisageDifferents, BusinessErrorResGestionCom.Expedition.ParamsColisageDifferents);

              expedition.Colisages.Clear();
            }

            expeditionUIACharger = ExpeditionTransformation.ExpeditionVersExpeditionUI(expedition, InstanceFor<ProduitBaseUIService>(), InstanceFor<DocumentUIService>(), InstanceFor<ClientBaseUIService>(), InstanceFor<PaletteUIService>(), InstanceFor<PaletteStdUIService>(), out BusinessResult transformationBr);

            br.Merge(transformationBr);
          }
        }
      }

      return expeditionUIACharger;

    }

    /// <summary>
    /// Copies each document's PossedeTitreMvt from its stock data into EstDAADSAEditee. The loop
    /// stops at the first failed load, leaving later documents unchanged, and those load errors are
    /// not reported anywhere.
    /// </summary>
    private void MiseAJourDAA(ExpeditionUI expedition)
    {
      foreach (SelectionDocumentId selectionDocumentId in expedition.Documents)
      {
        DocumentChargementEnum documentChargementEnum = DocumentChargementEnum.Stock;

        var document = InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(selectionDocumentId.DocumentId, documentChargementEnum, DocumentDetailChargementEnum.Aucun, out BusinessResult brDoc);

        if (brDoc.IsSuccess && document is not null && document.DocumentStockComptaMat is not null)
        {
          selectionDocumentId.EstDAADSAEditee = document.DocumentStockComptaMat.PossedeTitreMvt;
        }

        if (!brDoc.IsSuccess)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Holds the shipment to add only while Manager.Add runs; it is null at all other times.
    /// </summary>
    private ExpeditionUI ExpeditionUIACharger { get; set; }

    /// <summary>
    /// Loads the shipment for the documents and makes it the screen's current item. Order matters:
    /// products are preloaded, documents are sorted by request order, the record is added, then
    /// edit mode and the screen refresh follow.
    /// </summary>
    private void ChargerExpedition(List<Guid> listeDocumentId, BusinessResult br)
    {
      bool existeExpedition = false;

      bool estExpeditionIssueMultiExpedition = false;

      ExpeditionUI expeditionUI = ChargerExpeditionSelonDocumentsId(listeDocumentId, br, out existeExpedition, out estExpeditionIssueMultiExpedition);

      // On null, the errors stay in br for the caller and the screen is left unchanged.
      if (expeditionUI == null)
      {
        return;
      }

      // The set removes duplicate product and packaging ids; a packaging id is collected only when
      // its line has a product.
      HashSet<Guid> produitIds = new HashSet<Guid>();

      foreach (var colisageUI in expeditionUI.ColisageUI)
      {
        if (colisageUI.ProduitId.HasValue)
        {
          produitIds.Add(colisageUI.ProduitId.Value);
          produitIds.Add(colisageUI.EmballageId);
        }
      }

      // Preloads the products and packaging used by the packaging lines; the result of this load
      // is not checked.
      InstanceFor<ProduitBaseUIService>().ChargerListeProduit(produitIds.ToList(), ProduitBaseChargementEnum.Clients | ProduitBaseChargementEnum.Fiche, new ProduitBaseChargementFilterCompl(), false, out BusinessResult chargementProduits);

      MiseAJourDAA(expeditionUI);

      TrierDocumentExpedition(expeditionUI, listeDocumentId);

      // Only a new or multi-shipment load gets the current time; an existing shipment keeps its
      // stored date.
      if (!existeExpedition)
      {
        expeditionUI.DtExpedition = DateTime.Now;
      }

      ExpeditionUIACharger = expeditionUI;

      Manager.Add();

      ExpeditionUIACharger = null;

      // A new shipment is put in edit mode at once, so it stays unsaved until the user records it.
      if (!existeExpedition)
      {
        CurrentItem.BeginEdit();

        CurrentItem.EstEnEdition = true;
      }

      MiseAJourSaisieApresNavigation(br, expeditionUI);

      MettreAJourFraisPort(CurrentEntity.Documents, CurrentEntity.DtExpedition);

      if (estExpeditionIssueMultiExpedition)
      {
        CurrentItem.EstExpeditionIssueMultiExpedition = estExpeditionIssueMultiExpedition;
      }
    }

    /// <summary>
    /// Re-syncs the screen after a shipment is added. It sets the lookup id and hour, creates
    /// packaging for documents that lack it, and applies the sorts and selection. It then reports
    /// br and updates NrExped.
    /// </summary>
    private void MiseAJourSaisieApresNavigation(BusinessResult br, ExpeditionUI expeditionUI)
    {
      ExpeditionLookupId = expeditionUI.Id;

      // The hour is the first five characters of TimeOfDay, for example 14:05:33.5 gives "14:05".
      // It is assigned only when different, so an equal value raises no change.
      if (!string.Equals(CurrentItem.HrExped, expeditionUI.DtExpedition.TimeOfDay.ToString().Substring(0, 5), StringComparison.OrdinalIgnoreCase))
      {
        CurrentItem.HrExped = expeditionUI.DtExpedition.TimeOfDay.ToString().Substring(0, 5);
      }

      List<Guid> listeDocIdAAjouterAuxColisages = new List<Guid>();

      // Documents with no packaging line are gathered and sent to the auto-packaging command in
      // one batch.
      foreach (var item in CurrentEntity.Documents)
      {
        if (!CurrentEntity.ColisageUI.Exists(colisage => GuidHelper.IsEqual(colisage.DocumentId, item.DocumentId)))
        {
          listeDocIdAAjouterAuxColisages.Add(item.DocumentId);
        }
      }

      if (listeDocIdAAjouterAuxColisages.Count > 0)
      {
        ColisageAutoCommand.Execute(listeDocIdAAjouterAuxColisages);
      }

      // The default sort by NrOrdreInterne is set only when the documents have no sort yet, so an
      // existing user sort is kept.
      if (!CurrentItem.Documents.SortDescriptions.Any())
      {
        CurrentItem.Documents.SortDescriptions.Clear();
        CurrentItem.Documents.SortDescriptions.Add(new SortDescription("NrOrdreInterne", ListSortDirection.Ascending));
      }

      TrierColisage();

      TrierColisNonPal();

      SelectionApresNavigation();

      // Errors from loading are reported after the screen has been refreshed.
      ThrowBusinessResult(br);

      NrExped = expeditionUI.Nr;

    }

    /// <summary>
    /// Numbers the shipment's documents from 1 in the order of listeDocumentId, then reorders them
    /// by that number. Ids absent from the shipment use no number; for example, with [B, X, A] and
    /// X absent, B gets 1 and A gets 2. Documents not in the list keep their previous
    /// NrOrdreInterne.
    /// </summary>
    private static void TrierDocumentExpedition(ExpeditionUI expeditionUI, List<Guid> listeDocumentId)
    {
      int ordreInterneTri = 1;

      foreach (var documentId in listeDocumentId)
      {
        SelectionDocumentId selectionDocumentId = expeditionUI.Documents.FirstOrDefault(doc => GuidHelper.IsEqual(doc.DocumentId, documentId));

        if (selectionDocumentId != null)
        {
          selectionDocumentId.NrOrdreInterne = ordreInterneTri;

          ordreInterneTri++;
        }
      }

      // The sorted list is materialized before Clear, because the query reads the collection that
      // Clear empties.
      var documentExpedTries = expeditionUI.Documents.OrderBy(doc => doc.NrOrdreInterne).ToList();

      expeditionUI.Documents.Clear();

      expeditionUI.Documents.AddRange(documentExpedTries);
    }
  }
}
