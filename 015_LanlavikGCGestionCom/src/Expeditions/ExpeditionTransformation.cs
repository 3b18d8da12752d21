/*
 * Converts shipments between the service-side Expedition model and the screen models
 * ExpeditionUIView and ExpeditionUI, in both directions. It also derives related objects from
 * them: per-document shipment info to persist, a merged shipment built from several, grouped-print
 * settings and a transport-slip detail. The UI-to-service methods copy the header fields and
 * rebuild one DocumentExpedition per screen document, and ExpeditionUIViewVersExpedition also
 * reattaches the palletisation details to their colisages. The service-to-UI path loads delivery
 * documents and palette products through the UI services it is given and merges their business
 * results into br. All methods are static and keep no state, but the merge and the id replacement
 * change the objects passed to them.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Bibliothèque de méthode static pour transformer les TWO Expedition (Client, service) en TWO Expedition (UI) et inversement.
    /// </summary>
    public static class ExpeditionTransformation
    {
        #region Méthodes statiques
        /// <summary>
        /// Transforme un <see cref="ExpeditionUIView"/> (UI)
        /// en un <see cref="Expedition"/> (Client).
        /// </summary>
        /// <param name="expeditionUI"></param>
        /// <returns>Un <see cref="Expedition"/></returns>
        public static Expedition ExpeditionUIVersExpedition(ExpeditionUIView expeditionUI)
        {
            // Only the header fields and documents are copied here. Colisages are not filled and
            // NrOrdre is not set, unlike ExpeditionUIViewVersExpedition.
            Expedition expedition = new Expedition();

            expedition.Id = expeditionUI.Id;
            expedition.CMRDocumentsFournis = expeditionUI.CMR;
            expedition.ConsignesExpedition = expeditionUI.ConsignesExpedition;
            // A null date becomes DateTime.MinValue rather than failing.
            expedition.DtExpedition = expeditionUI.DtExpedition.GetValueOrDefault();
            expedition.Nr = expeditionUI.Nr;
            expedition.CommentairePalette = expeditionUI.CommentairePalette;

            // Each document's nullable edition flags are read with .Value, so any unset flag
            // throws InvalidOperationException. Document.DocumentTiers must be present for
            // TransporteurId to be read. CMR and shipping instructions are copied from the header
            // onto every document line.
            foreach (SelectionDocumentIdView document in expeditionUI.Documents)
            {
                expedition.DocumentsExpeditions.Add(
                    new DocumentExpedition()
                    {
                        DocumentId = document.DocumentId,
                        ExpeditionId = expedition.Id,
                        EstBordereauExpeditionEditee = document.EstBordereauExpeditionEditee.Value,
                        EstDAADSAEditee = document.EstDAADSAEditee.Value,
                        EstEtiquetteColisEditee = document.EstEtiquetteColisEditee.Value,
                        EstEtiquettePaletteEditee = document.EstEtiquettePaletteEditee.Value,
                        EstExpedie = document.EstExpedie.Value,
                        EstPackingListEditee = document.EstPackingListEditee.Value,
                        EstAvisExpeditionEditee = document.EstAvisExpeditionEditee.Value,
                        EstPreparationProduitsEditee = document.EstPreparationProduitsEditee.Value,
                        EstPropositionColisageEditee = document.EstPropositionColisageEditee.Value,
                        CMRDocsFournis = expeditionUI.CMR,
                        ConsignesExpedition = expeditionUI.ConsignesExpedition,
                        DtLivraison = document.DateLivraison.GetValueOrDefault(),
                        TransporteurId = document.Document.DocumentTiers.TransporteurId
                    });
            }

            return expedition;
        }

        /// <summary>
        /// Transforme une <see cref="Expedition"/> (Client)
        /// en un <see cref="ExpeditionUI"/> (UI).
        /// </summary>
        /// <param name="expedition"><see cref="Expedition"/></param>
        /// <returns>Une <see cref="ExpeditionUI"/>.</returns>
        public static ExpeditionUI ExpeditionVersExpeditionUI(Expedition expedition, UIAncServiceCacheBase<ProduitBaseUIService, Guid, ProduitBase> produitBaseUIService, DocumentUIService documentUIService, ClientBaseUIService clientBaseUIService, UIAncServiceCacheBase<PaletteUIService, Guid, Palette> paletteUIService, UIAncServiceCacheBase<PaletteStdUIService, Guid, PaletteStd> paletteStdUIService, out BusinessResult br)
        {
            // br starts as a fresh result and collects the outcome of every palette product lookup
            // and of InitialiserColisNonPal. The document loading done through
            // DocumentExpeditionVersSelectionDocumentId does not feed into it.
            br = new BusinessResult();
            ExpeditionUI expeditionUI = new ExpeditionUI();

            expeditionUI.Id = expedition.Id;
            expeditionUI.CMR = expedition.CMRDocumentsFournis;
            expeditionUI.ConsignesExpedition = expedition.ConsignesExpedition;
            expeditionUI.DtExpedition = expedition.DtExpedition;
            expeditionUI.Nr = expedition.Nr;
            expeditionUI.CommentairePalette = expedition.CommentairePalette;

            // Documents whose delivery document cannot be loaded are left out, so Documents can
            // hold fewer entries than DocumentsExpeditions.
            expeditionUI.Documents.AddRange(DocumentExpeditionVersSelectionDocumentId(expedition.DocumentsExpeditions, documentUIService));

            expeditionUI.ColisageUI.AddRange(ColisageTransformation.ColisageEnColisageUI(expedition.Colisages));
            //Pour calculer les totaux de la colonne poids et volume, on ajoute les palettisations du colisage, avant de convertir la liste des palettisations colisage en palettisation

            List<PalettisationDetail> listePalettisationDetailColisage = new List<PalettisationDetail>();
            List<Guid> listePaletteIds = new List<Guid>();

            // Flattens the palletisation details of every colisage into one list and, in the same
            // pass, collects the palette ids whose product is a standard palette. An id is added
            // only when br.IsSuccess holds right after that lookup's result has been merged. It is
            // added once per detail, so the same id can appear several times.
            foreach (Colisage colisage in expedition.Colisages)
            {
                foreach (PalettisationDetail pal in colisage.PalettisationDetails)
                {
                    ProduitBase produitBase = produitBaseUIService.DonnerElement(pal.Palettisation.PaletteId, out BusinessResult businessResult);
                    br.Merge(businessResult);

                    if (br.IsSuccess && produitBase != null && produitBase.TypeProduitId == ProduitCst.TypeProduit.PALETTE_STANDARD)
                    {
                        listePaletteIds.Add(pal.Palettisation.PaletteId);
                    }

                    listePalettisationDetailColisage.Add(pal);
                }
            }
            // Palettisations are built before the next call, which works out the non-palletised
            // parcels from ColisageUI and PalettisationsUI together.
            expeditionUI.PalettisationsUI.AddRange(PalettisationTransformation.PalettisationVersPalettisationUI(listePalettisationDetailColisage, expeditionUI.ColisageUI, listePaletteIds));

            expeditionUI.ColisNonPalettises.AddRange(PalettisationTransformation.InitialiserColisNonPal(expeditionUI.ColisageUI, expeditionUI.PalettisationsUI, documentUIService, clientBaseUIService, paletteUIService, paletteStdUIService, out BusinessResult result));
            br.Merge(result);

            //On crée le RecapArticlesUI
            expeditionUI.RecapArticlesUI = new RecapArticlesUI();

            return expeditionUI;
        }

        /// <summary>
        /// Transforme une liste <see cref="DocumentExpedition"/> en liste de <see cref="SelectionDocumentId"/> (Client).
        /// </summary>
        /// <param name="listeDocumentExpedition"></param>
        /// <param name="documentUIService"></param>
        /// <returns>Liste de <see cref="SelectionDocumentId"/>.</returns>
        public static List<SelectionDocumentId> DocumentExpeditionVersSelectionDocumentId(List<DocumentExpedition> listeDocumentExpedition, DocumentUIService documentUIService)
        {
            // Loads all delivery documents in one call, with their third-party data and no detail
            // lines. It then builds at most one selection entry per DocumentExpedition, in input
            // order.
            List<SelectionDocumentId> listeSelectionDocumentId = new List<SelectionDocumentId>();
            List<Guid> listeGuidDoc = new List<Guid>();

            foreach (DocumentExpedition document in listeDocumentExpedition)
            {
                listeGuidDoc.Add(document.DocumentId);
            }

            // On récupère la liste des documents Livraison.
            List<DocumentBase> listeDocument = documentUIService.ChargerListeDocuments(listeGuidDoc, DocumentChargementEnum.DocumentTieres, DocumentDetailChargementEnum.Aucun, out BusinessResult result);

            foreach (DocumentExpedition document in listeDocumentExpedition)
            {
                // Matches by id with GuidHelper.IsEqual. A line is skipped when its document was
                // not found or has no DocumentLivraison. When the batch load did not succeed,
                // every line is skipped and an empty list comes back.
                DocumentBase documentLivraison = listeDocument.Find(delegate (DocumentBase db)
                {
                    return Lanlavik.GuidHelper.IsEqual(document.DocumentId, db.Id);
                });

                if (result.IsSuccess && documentLivraison != null && documentLivraison.DocumentLivraison != null)
                {
                    // Entries are marked as selected and as loaded for a shipment. Delivery
                    // remarks and preparation instructions come from the loaded delivery document,
                    // not from the DocumentExpedition.
                    SelectionDocumentId select = new Entities.Expeditions.SelectionDocumentId()
                    {
                        DocumentId = document.DocumentId,
                        ChargementDocumentAppelant = ExpeditionCst.ChargementDocumentAppelantEnum.Expedition,
                        EstLigneSelectionneeDocument = true,
                        EstBordereauExpeditionEditee = document.EstBordereauExpeditionEditee,
                        EstDAADSAEditee = document.EstDAADSAEditee,
                        EstEtiquetteColisEditee = document.EstEtiquetteColisEditee,
                        EstEtiquettePaletteEditee = document.EstEtiquettePaletteEditee,
                        EstExpedie = document.EstExpedie,
                        EstPackingListEditee = document.EstPackingListEditee,
                        EstAvisExpeditionEditee = document.EstAvisExpeditionEditee,
                        EstPreparationProduitsEditee = document.EstPreparationProduitsEditee,
                        EstPropositionColisageEditee = document.EstPropositionColisageEditee,
                        NrOrdre = document.NrOrdre,
                        RemarquesLivraison = documentLivraison.DocumentLivraison.RemarquesLivraison,
                        ConsignesPreparation = documentLivraison.DocumentLivraison.ConsignesPreparation
                    };

                    listeSelectionDocumentId.Add(select);
                }
            }

            return listeSelectionDocumentId;
        }

        /// <summary>
        /// Permet de convertir une <see cref="ExpeditionUI"/> en une liste de <see cref="DocumentInformationExpedition"/> à faire persister.
        /// </summary>
        /// <param name="expedition"></param>
        /// <param name="dtExpedition"></param>
        /// <returns>Liste de <see cref="DocumentInformationExpedition"/>.</returns>
        public static List<DocumentInformationExpedition> ExpeditionVersDocumentInformationExpedition(ExpeditionUI expedition, DateTime dtExpedition)
        {
            // Builds one entry per screen document, then adds parcel counts from the colisage
            // lines.
            List<DocumentInformationExpedition> listeDocInfo = new List<DocumentInformationExpedition>();

            foreach (SelectionDocumentId selecDoc in expedition.Documents)
            {
                // EditionExped is true when at least one of the eight edition flags is set, and
                // EstExpedie is not among them. A null shipment number becomes 0.
                DocumentInformationExpedition docInfo = new DocumentInformationExpedition()
                {
                    DocumentId = selecDoc.DocumentId,
                    DtExpedition = dtExpedition,
                    EditionExped = (selecDoc.EstBordereauExpeditionEditee || selecDoc.EstDAADSAEditee || selecDoc.EstEtiquetteColisEditee || selecDoc.EstEtiquettePaletteEditee || selecDoc.EstPackingListEditee || selecDoc.EstAvisExpeditionEditee || selecDoc.EstPreparationProduitsEditee || selecDoc.EstPropositionColisageEditee) ? true : false,
                    MultiExpedition = false,
                    NrExpedition = expedition.Nr.GetValueOrDefault(),
                    ConsignesPreparation = selecDoc.ConsignesPreparation,
                    RemarquesLivraison = selecDoc.RemarquesLivraison
                };
                listeDocInfo.Add(docInfo);
            }

            // Each ColisageUI adds its NbColis to the entry with the same DocumentId, and lines
            // for other documents are ignored. For example, two lines of 3 and 2 parcels for one
            // document add 5 to that entry.
            foreach (ColisageUI colis in expedition.ColisageUI)
            {
                DocumentInformationExpedition docInfo = listeDocInfo.FirstOrDefault(doc => Lanlavik.GuidHelper.IsEqual(doc.DocumentId, colis.DocumentId));

                if (docInfo != null)
                    docInfo.NbColis += colis.NbColis;
            }

            return listeDocInfo;
        }

        /// <summary>
        /// Transforme une <see cref="ExpeditionUIView"/> (UI)
        /// en un <see cref="Expedition"/> (Client).
        /// </summary>
        /// <param name="expeditionUI"></param>
        /// <returns>Un <see cref="Expedition"/></returns>
        public static Expedition ExpeditionUIViewVersExpedition(ExpeditionUIView expeditionUI, bool elementsSelectionnes)
        {
            Expedition expedition = new Expedition();
            expedition.Id = expeditionUI.Id;

            // The date part comes from DtExpedition, which is MinValue when null. The time of day
            // is replaced just below.
            expedition.DtExpedition = expeditionUI.DtExpedition.GetValueOrDefault();

            // HrExped is read by position: characters 0–1 give the hours, 3–4 give the minutes,
            // and character 2 is skipped. For example, "14:30" puts 14 h 30 min on midnight of the
            // shipment date. A string shorter than five characters or with non-digit parts throws.
            TimeSpan hrExped = new TimeSpan(Convert.ToInt32(expeditionUI.HrExped.Substring(0, 2), CultureInfo.CurrentUICulture), Convert.ToInt32(expeditionUI.HrExped.Substring(3, 2), CultureInfo.CurrentUICulture), 0);
            expedition.DtExpedition = expedition.DtExpedition.Date + hrExped;

            expedition.Nr = expeditionUI.Nr;
            expedition.ConsignesExpedition = expeditionUI.ConsignesExpedition;
            expedition.CMRDocumentsFournis = expeditionUI.CMR;
            expedition.CommentairePalette = expeditionUI.CommentairePalette;

            // With elementsSelectionnes false, every document is kept. The nullable flags and
            // NrOrdre are read with .Value and throw when unset.
            foreach (SelectionDocumentIdView documentView in expeditionUI.Documents)
            {
                //On ne prend que les documents sélectionnés lors de la validation écran 1 de la création d'expédition
                if ((elementsSelectionnes && documentView.IsSelected) || !elementsSelectionnes)
                {
                    expedition.DocumentsExpeditions.Add(
                        new DocumentExpedition()
                        {
                            DocumentId = documentView.DocumentId,
                            ExpeditionId = expedition.Id,
                            EstBordereauExpeditionEditee = documentView.EstBordereauExpeditionEditee.Value,
                            EstDAADSAEditee = documentView.EstDAADSAEditee.Value,
                            EstEtiquetteColisEditee = documentView.EstEtiquetteColisEditee.Value,
                            EstEtiquettePaletteEditee = documentView.EstEtiquettePaletteEditee.Value,
                            EstExpedie = documentView.EstExpedie.Value,
                            EstPackingListEditee = documentView.EstPackingListEditee.Value,
                            EstAvisExpeditionEditee = documentView.EstAvisExpeditionEditee.Value,
                            EstPreparationProduitsEditee = documentView.EstPreparationProduitsEditee.Value,
                            EstPropositionColisageEditee = documentView.EstPropositionColisageEditee.Value,
                            CMRDocsFournis = expeditionUI.CMR,
                            ConsignesExpedition = expeditionUI.ConsignesExpedition,
                            DtLivraison = documentView.DateLivraison.GetValueOrDefault(),
                            TransporteurId = documentView.Document.DocumentTiers.TransporteurId,
                            NrOrdre = documentView.NrOrdre.Value
                        });
                }
            }

            // Colisages and palletisations come from the wrapped ExpeditionUI entity. Each
            // converted detail is reattached to the colisage whose Id equals its ColisageId, and
            // details matching no colisage are dropped.
            List<Colisage> listeColisage = ColisageTransformation.ColisageUIEnColisage(expeditionUI.Entity.ColisageUI);
            List<PalettisationDetail> listePalettisationDetail = PalettisationTransformation.PalettisationUIVersPalettisation(expeditionUI.Entity.PalettisationsUI);

            foreach (Colisage colis in listeColisage)
            {
                List<PalettisationDetail> listePalDetailParColisId = listePalettisationDetail.FindAll(delegate (PalettisationDetail p)
                {
                    return Lanlavik.GuidHelper.IsEqual(p.ColisageId, colis.Id);
                });

                colis.PalettisationDetails.AddRange(listePalDetailParColisId);

            }

            expedition.Colisages.AddRange(listeColisage);

            return expedition;
        }

        /// <summary>
        /// Fusionner une liste de <see cref="Expedition"/> (Client).
        /// </summary>
        /// <param name="listeExpedition"></param>
        /// <returns><see cref="Expedition"/>.</returns>
        public static Expedition FusionnerListeExpeditionsVersExpedition(List<Expedition> listeExpedition)
        {
            // Id and Nr are taken from the shipment with the highest Nr. An empty list makes
            // listeExpedition[0] throw.
            Expedition expedition = new Expedition();

            // Sorting first means that, among duplicate documents or colisages, the one from the
            // highest-numbered shipment is kept, since later duplicates are skipped.
            listeExpedition = listeExpedition.OrderByDescending(exp => exp.Nr).ToList();

            expedition.Id = listeExpedition[0].Id;
            expedition.Nr = listeExpedition[0].Nr;

            // Document ids and document lines are de-duplicated by document id. Kept document
            // lines are re-pointed to the merged Id in place, so the input objects change.
            foreach (Expedition exp in listeExpedition)
            {
                foreach (Guid docId in exp.ListeDocId)
                {
                    if (!expedition.ListeDocId.Contains(docId))
                    {
                        expedition.ListeDocId.Add(docId);
                    }
                }

                foreach (DocumentExpedition documentExp in exp.DocumentsExpeditions)
                {
                    if (expedition.DocumentsExpeditions.Exists(delegate (DocumentExpedition doc) { return Lanlavik.GuidHelper.IsEqual(doc.DocumentId, documentExp.DocumentId); }) == false)
                    {
                        documentExp.ExpeditionId = expedition.Id;
                        expedition.DocumentsExpeditions.Add(documentExp);
                    }
                }

                // Keeps the later of the merged date and this shipment's date. For example, 10:00
                // and 15:30 on the same day give 15:30.
                if (DateTime.Compare(expedition.DtExpedition, exp.DtExpedition) < 0)
                {
                    expedition.DtExpedition = exp.DtExpedition;
                }

                foreach (Colisage colis in exp.Colisages)
                {
                    // Every colisage is re-pointed before the duplicate check, so skipped
                    // duplicates are changed in the input lists too.
                    colis.ExpeditionId = expedition.Id;

                    if (expedition.Colisages.Exists(delegate (Colisage col) { return Lanlavik.GuidHelper.IsEqual(col.Id, colis.Id); }) == false)
                    {
                        expedition.Colisages.Add(colis);
                    }
                }

                // These three text fields are appended on each pass, so every shipment's
                // non-empty text (with a trailing space) is kept, in order.
                expedition.CMRDocumentsFournis += !string.IsNullOrEmpty(exp.CMRDocumentsFournis) ? exp.CMRDocumentsFournis + " " : string.Empty;
                expedition.CommentairePalette += !string.IsNullOrEmpty(exp.CommentairePalette) ? exp.CommentairePalette + " " : string.Empty;
                expedition.ConsignesExpedition += !string.IsNullOrEmpty(exp.ConsignesExpedition) ? exp.ConsignesExpedition + " " : string.Empty;
            }

            return expedition;
        }

        /// <summary>
        /// Remplace l'indentifiant de l'expedition et des documents expéditions et colisage par un nouvel identifiant.
        /// </summary>
        /// <param name="expedition"></param>
        /// <param name="nouveauExpeditionId"></param>
        /// <returns>Vrai si le remplacement a bien été effectué</returns>
        public static bool RemplacerIdentifiantExpedition(Expedition expedition, Guid nouveauExpeditionId)
        {
            // Returns true when the shipment, any of its document lines or any of its colisages
            // held a different expedition id. An empty new id leaves everything untouched and
            // returns false.
            bool remplacement = false;

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(nouveauExpeditionId))
            {
                if (!Lanlavik.GuidHelper.IsEqual(expedition.Id, nouveauExpeditionId))
                {
                    expedition.Id = nouveauExpeditionId;
                    remplacement = true;
                }

                // Children are checked even when the shipment Id already matched, so children
                // still carrying another id are updated and the method reports true.
                foreach (DocumentExpedition documentExpedition in expedition.DocumentsExpeditions)
                {
                    if (!Lanlavik.GuidHelper.IsEqual(documentExpedition.ExpeditionId, nouveauExpeditionId))
                    {
                        documentExpedition.ExpeditionId = nouveauExpeditionId;
                        remplacement = true;
                    }
                }

                foreach (Colisage colisage in expedition.Colisages)
                {
                    if (!Lanlavik.GuidHelper.IsEqual(colisage.ExpeditionId, nouveauExpeditionId))
                    {
                        colisage.ExpeditionId = nouveauExpeditionId;
                        remplacement = true;
                    }
                }
            }

            return remplacement;
        }

        /// <summary>
        /// Transforme un <see cref="ParamExped"/> en un <see cref="ImpressionGroupeeExpeditionUI"/>
        /// </summary>
        /// <param name="paramExped"></param>
        /// <returns><see cref="ImpressionGroupeeExpeditionUI"/></returns>
        public static ImpressionGroupeeExpeditionUI ParamExpedVersImpressionGroupeeExpeditionUI(ParamExped paramExped)
        {
            // Maps each grouped-print flag of the parameters one to one onto the grouped-print
            // screen settings.
            return new ImpressionGroupeeExpeditionUI()
            {
                EstImprimeAvisExpedition = paramExped.ImpAvisExpGrp,
                EstImprimeBonTransport = paramExped.ImpBonTranspGrp,
                EstImprimeBordereauExpedition = paramExped.ImpBordExpGrp,
                EstImprimeCMR = paramExped.ImpCMRGrp,
                EstImprimeEtiquetteArticle = paramExped.ImpEtiquArtGrp,
                EstImprimeEtiquetteColis = paramExped.ImpEtiquColGrp,
                EstImprimeEtiquettePalette = paramExped.ImpEtiquPalGrp,
                EstImprimePackingList = paramExped.ImpPackLstGrp,
                EstImprimePreparationProduit = paramExped.ImpPrepProdGrp,
                EstImprimePropositionColisage = paramExped.ImpPropColGrp
            };
        }

        public static RecapDetailEditionBonTransportInterop SelectionDocumentIdVersRevapDetailEditionBonTransport(SelectionDocumentIdView selectionDocument)
        {
            // DocumentId becomes the Guid's string form, formatted with the invariant culture, and
            // the numeric values are cast to double. Equivalent75 and Volume are read with .Value,
            // so they must be set.
            return new RecapDetailEditionBonTransportInterop()
            {
                CodeTransporteur = selectionDocument.Transporteur,
                DocumentId = Convert.ToString(selectionDocument.DocumentId, CultureInfo.InvariantCulture),
                Equivalent75 = (double)selectionDocument.Equivalent75.Value,
                NombreColis = (double)selectionDocument.NbColis,
                Poids = (double)selectionDocument.PoidsTotal,
                RemarqueLivraison = selectionDocument.RemarquesLivraison,
                Volume = (double)selectionDocument.Volume.Value
            };
        }

        #endregion
    }
}
