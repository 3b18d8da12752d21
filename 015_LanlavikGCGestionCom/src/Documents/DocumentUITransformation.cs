/*
 * Maps sale documents between their screen form (DocumentUI, DocDetailUI) and the
 * Document/DocDetail entities, and builds history records for operations on a document or a line.
 * Conversion to the entity builds new objects and copies every detail line. Conversion back merges
 * into an existing DocumentUI: ordinary lines are matched by Id and updated, and unknown ones are
 * appended. The history builders stamp fresh Guids and the current local time. Their view
 * overloads reuse the entity-based builders, then overwrite some fields with values read from the
 * view.
 */
using System;
using Lanlavik.GC.GestionCom.Entities;


namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Holds only static methods; no state is shared between calls.
	/// </summary>
	public class DocumentUITransformation
	{
		/// <summary>
		/// Tranforme un DocumentUI en Document
		/// </summary>
		/// <param name="unDocumentUI">le document à transformer</param>
		/// <returns>un Document transformé</returns>
		public static Document DocumentUIVersDocument(DocumentUI unDocumentUI)
		{
            Document retDocument = null;

			// A null input yields null rather than an exception.
			if (unDocumentUI != null)
			{
				// Every header field is written onto a new Document, so the result shares no
				// header object with the input. ActCom is written only in this direction; the
				// reverse mapping leaves it alone.
				retDocument = new Document();
				retDocument.Id = unDocumentUI.Id;
				retDocument.SocieteCode = unDocumentUI.SocieteCode;
				retDocument.SocieteId = unDocumentUI.SocieteId;
				retDocument.TypeDocument = unDocumentUI.TypeDocument;
				retDocument.NrDocument = unDocumentUI.NrDocument;
				retDocument.TiersId = unDocumentUI.TiersId;
				retDocument.VendeurId = unDocumentUI.VendeurId;
				retDocument.Dt = unDocumentUI.Dt;
				retDocument.DtLivraison = unDocumentUI.DtLivraison;
				retDocument.LieuTaxation = unDocumentUI.LieuTaxation;
				retDocument.GestionStock = unDocumentUI.GestionStock;
				retDocument.StatutMvtAcciseClient = unDocumentUI.StatutMvtAcciseClient;
				retDocument.CPVente = unDocumentUI.CPVente;
				retDocument.RaisonSocialeTiersDoc = unDocumentUI.RaisonSocialeTiersDoc;
				retDocument.SituationTVA = unDocumentUI.SituationTVA;
				retDocument.PaysTaxation = unDocumentUI.PaysTaxation;
				retDocument.SocieteDestinationId = unDocumentUI.SocieteDestinationId;
				retDocument.MontantBrutHT = unDocumentUI.MontantBrutHT;
				retDocument.MontantTaxesHT = unDocumentUI.MontantTaxesHT;
				retDocument.MontantHT = unDocumentUI.MontantHT;
				retDocument.MontantTVA = unDocumentUI.MontantTVA;
				retDocument.MontantTaxesTTC = unDocumentUI.MontantTaxesTTC;
				retDocument.MontantTTC = unDocumentUI.MontantTTC;
				retDocument.TypeFacturation = unDocumentUI.TypeFacturation;
				retDocument.PourcentageRemise = unDocumentUI.PourcentageRemise;
				retDocument.MontantRemise = unDocumentUI.MontantRemise;
				retDocument.CategorieTarifaire = unDocumentUI.CategorieTarifaire;
				retDocument.EstRemiseQuantitative = unDocumentUI.EstRemiseQuantitative;
				retDocument.QuantiteRemisee = unDocumentUI.QuantiteRemisee;
				retDocument.ModeReglement = unDocumentUI.ModeReglement;
				retDocument.ActionCommercialePeriodeId = unDocumentUI.ActionCommercialePeriodeId;
				retDocument.ActCom = unDocumentUI.ActCom;
                retDocument.SiteId = unDocumentUI.SiteId;
                retDocument.EstLienBalanceUtilise = unDocumentUI.EstLienBalanceUtilise;

				DocDetail laLigneDetail = null;
				// Every detail line is copied in collection order, whatever its TypeLigne. Line
				// kinds that the reverse mapping skips still reach the entity here.
				foreach (DocDetailUI docDetailUI in unDocumentUI.Details)
				{
					laLigneDetail = new DocDetail();
					laLigneDetail.Id = docDetailUI.Id;
					laLigneDetail.TypeLigne = docDetailUI.TypeLigne;
					laLigneDetail.NrLigne = docDetailUI.NrLigne;
					// The line delivery date is the line's own delivery date; a line without one (a line
					// entered here) takes the document date.
					laLigneDetail.DtLivraison = docDetailUI.DtLivraison == default(DateTime) ? unDocumentUI.Dt : docDetailUI.DtLivraison;
					laLigneDetail.DepotId = docDetailUI.DepotId;
					laLigneDetail.EmplacementId = docDetailUI.EmplacementId;
					laLigneDetail.DepotDestinationId = docDetailUI.DepotDestinationId;
					laLigneDetail.EmplacementDestinationId = docDetailUI.EmplacementDestinationId;
					laLigneDetail.EmballageId = docDetailUI.EmballageId;
					laLigneDetail.CapsuleId = docDetailUI.CapsuleId;
					laLigneDetail.Degre = docDetailUI.Degre;
					laLigneDetail.NomenclatureId = docDetailUI.NomenclatureId;
					laLigneDetail.Quantite = docDetailUI.Quantite;
					laLigneDetail.QuantiteUnitaire = docDetailUI.QuantiteUnitaire;
					laLigneDetail.QuantiteEnUniteStock = docDetailUI.QuantiteEnUniteStock;
					laLigneDetail.NbColis = docDetailUI.NbColis;
					laLigneDetail.Volume = docDetailUI.Volume;
					laLigneDetail.OriNrDoc = docDetailUI.OriNrDoc;
					laLigneDetail.OriTypDoc = docDetailUI.OriTypDoc;
					laLigneDetail.OriNrLigne = docDetailUI.OriNrLigne;
					laLigneDetail.TypeTitreMvtId = docDetailUI.TypeTitreMvtId;
					laLigneDetail.PrixUnitaireHT = docDetailUI.PrixUnitaireHT;
					laLigneDetail.PrixUnitaireTTC = docDetailUI.PrixUnitaireTTC;
					laLigneDetail.PourcentageRemise = docDetailUI.PourcentageRemise;
					laLigneDetail.MontantRemiseHT = docDetailUI.MontantRemiseHT;
					laLigneDetail.MontantRemiseTTC = docDetailUI.MontantRemiseTTC;
					laLigneDetail.MontantHT = docDetailUI.MontantHT;
					laLigneDetail.MontantTTC = docDetailUI.MontantTTC;
					laLigneDetail.GratuiteId = docDetailUI.GratuiteId;
					// Produit is written into rather than assigned, so it must already exist on a
					// new DocDetail. The UI line's Produit must be non-null as well.
					laLigneDetail.Produit.Id = docDetailUI.Produit.Id;
					laLigneDetail.Produit.CondiId = docDetailUI.Produit.CondiId;
					laLigneDetail.Produit.EtatFiscalId = docDetailUI.Produit.EtatFiscalId;
					// An empty or null lot Id on the UI side is not copied, leaving the new
					// DocDetail's own LotId in place.
					if (!GuidHelper.IsNullOrEmpty(docDetailUI.Produit.LotId))
						laLigneDetail.Produit.LotId = docDetailUI.Produit.LotId;
					laLigneDetail.Produit.DetentionDroitId = docDetailUI.Produit.DetentionDroitId;
					laLigneDetail.TypePeseeId = docDetailUI.TypePeseeId;
					laLigneDetail.PoidsBrut = docDetailUI.PoidsBrut;
					laLigneDetail.PoidsNet = docDetailUI.PoidsNet;
					laLigneDetail.Tare = docDetailUI.Tare;

					retDocument.Details.Add(laLigneDetail);
				}
			}
			return retDocument;
		}

		/// <summary>
		/// Tranforme un Document en DocumentUIExistant
		/// </summary>
        /// <param name="unDocumentUI">le document à mettre à jour</param>
		/// <param name="unDocument">le document à transformer</param>
        /// <returns>un DocumentUI</returns>
		public static DocumentUI DocumentVersDocumentUIExistant(DocumentUI unDocumentUI, Document unDocument)
		{            
			// When the entity is null, the target is returned unchanged, possibly null. Otherwise
			// unDocumentUI must be non-null, since it is written to straight away.
			if (unDocument != null)
			{
				unDocumentUI.Id = unDocument.Id;
				unDocumentUI.SocieteCode = unDocument.SocieteCode;
				unDocumentUI.SocieteId = unDocument.SocieteId;
				unDocumentUI.TypeDocument = unDocument.TypeDocument;
				unDocumentUI.NrDocument = unDocument.NrDocument;
				unDocumentUI.TiersId = unDocument.TiersId;
				unDocumentUI.VendeurId = unDocument.VendeurId;
				unDocumentUI.Dt = unDocument.Dt;
				unDocumentUI.DtLivraison = unDocument.DtLivraison;
				unDocumentUI.LieuTaxation = unDocument.LieuTaxation;
				unDocumentUI.GestionStock = unDocument.GestionStock;
				unDocumentUI.StatutMvtAcciseClient = unDocument.StatutMvtAcciseClient;
				unDocumentUI.CPVente = unDocument.CPVente;
				unDocumentUI.RaisonSocialeTiersDoc = unDocument.RaisonSocialeTiersDoc;
				unDocumentUI.SituationTVA = unDocument.SituationTVA;
				unDocumentUI.PaysTaxation = unDocument.PaysTaxation;
				unDocumentUI.SocieteDestinationId = unDocument.SocieteDestinationId;
				unDocumentUI.MontantBrutHT = unDocument.MontantBrutHT;
				unDocumentUI.MontantTaxesHT = unDocument.MontantTaxesHT;
				unDocumentUI.MontantHT = unDocument.MontantHT;
				unDocumentUI.MontantTVA = unDocument.MontantTVA;
				unDocumentUI.MontantTaxesTTC = unDocument.MontantTaxesTTC;
				unDocumentUI.MontantTTC = unDocument.MontantTTC;
				unDocumentUI.TypeFacturation = unDocument.TypeFacturation;
				unDocumentUI.CategorieTarifaire = unDocument.CategorieTarifaire;
				unDocumentUI.PourcentageRemise = unDocument.PourcentageRemise;
				unDocumentUI.MontantRemise = unDocument.MontantRemise;
				unDocumentUI.EstRemiseQuantitative = unDocument.EstRemiseQuantitative;
				unDocumentUI.QuantiteRemisee = unDocument.QuantiteRemisee;
				unDocumentUI.ModeReglement = unDocument.ModeReglement;
				unDocumentUI.ActionCommercialePeriodeId = unDocument.ActionCommercialePeriodeId;
                unDocumentUI.SiteId = unDocument.SiteId;
                unDocumentUI.EstLienBalanceUtilise = unDocument.EstLienBalanceUtilise;

				DocDetailUI docDetailUI = null;
				// Lines are merged, not replaced: UI lines with no matching entity line are kept
				// as they are, and nothing is removed from the UI list.
				foreach (DocDetail unDetail in unDocument.Details)
				{
					// Only ordinary lines become DocDetailUI entries. A TYPE_LIGNE_RISTOURNE line
					// only triggers the header discount copy below, and any other line type is
					// ignored.
					if (unDetail.TypeLigne == DocumentCst.TypeLigne.TYPE_LIGNE_LIGNE)
					{
						bool ajouterAlaListe = false;
						// Matching is by Id. If several UI lines shared an Id, only the first one
						// Find returns would be updated.
						docDetailUI = unDocumentUI.Details.Find(delegate(DocDetailUI p) { return p.Id == unDetail.Id; });
						// A line whose Id is not yet in the UI list gets a new DocDetailUI. It is
						// appended only after all its fields are set, as flagged by
						// ajouterAlaListe.
						if (docDetailUI == null)
						{
							ajouterAlaListe = true;
							docDetailUI = new DocDetailUI();
						}
						docDetailUI.Id = unDetail.Id;
						docDetailUI.TypeLigne = unDetail.TypeLigne;
						docDetailUI.NrLigne = unDetail.NrLigne;
						// Unlike the other direction, DtLivraison is copied as is, with no
						// fallback to the document date.
						docDetailUI.DtLivraison = unDetail.DtLivraison;
						docDetailUI.DepotId = unDetail.DepotId;
						docDetailUI.EmplacementId = unDetail.EmplacementId;
						docDetailUI.DepotDestinationId = unDetail.DepotDestinationId;
						docDetailUI.EmplacementDestinationId = unDetail.EmplacementDestinationId;
						docDetailUI.EmballageId = unDetail.EmballageId;
						docDetailUI.CapsuleId = unDetail.CapsuleId;
						docDetailUI.Degre = unDetail.Degre;
						docDetailUI.NomenclatureId = unDetail.NomenclatureId;
						docDetailUI.Quantite = unDetail.Quantite;
						docDetailUI.QuantiteUnitaire = unDetail.QuantiteUnitaire;
						docDetailUI.QuantiteEnUniteStock = unDetail.QuantiteEnUniteStock;
						docDetailUI.NbColis = unDetail.NbColis;
						docDetailUI.Volume = unDetail.Volume;
						docDetailUI.OriNrDoc = unDetail.OriNrDoc;
						docDetailUI.OriTypDoc = unDetail.OriTypDoc;
						docDetailUI.OriNrLigne = unDetail.OriNrLigne;
						docDetailUI.TypeTitreMvtId = unDetail.TypeTitreMvtId;
						docDetailUI.PrixUnitaireHT = unDetail.PrixUnitaireHT;
						docDetailUI.PrixUnitaireTTC = unDetail.PrixUnitaireTTC;
						docDetailUI.MontantRemiseHT = unDetail.MontantRemiseHT;
						docDetailUI.MontantRemiseTTC = unDetail.MontantRemiseTTC;
						docDetailUI.MontantHT = unDetail.MontantHT;
						docDetailUI.MontantTTC = unDetail.MontantTTC;
						docDetailUI.GratuiteId = unDetail.GratuiteId;
						docDetailUI.Produit.Id = unDetail.Produit.Id;
						docDetailUI.Produit.CondiId = unDetail.Produit.CondiId;
						docDetailUI.Produit.EtatFiscalId = unDetail.Produit.EtatFiscalId;
						// LotId is copied even when empty, so an existing UI lot is overwritten by
						// an empty entity value.
						docDetailUI.Produit.LotId = unDetail.Produit.LotId;
						docDetailUI.Produit.DetentionDroitId = unDetail.Produit.DetentionDroitId;
						docDetailUI.PourcentageRemise = unDetail.PourcentageRemise;
						docDetailUI.TypePeseeId = unDetail.TypePeseeId;
						docDetailUI.PoidsBrut = unDetail.PoidsBrut;
						docDetailUI.PoidsNet = unDetail.PoidsNet;
						docDetailUI.Tare = unDetail.Tare;

						if (ajouterAlaListe)
							unDocumentUI.Details.Add(docDetailUI);
					}
					else if (unDetail.TypeLigne == DocumentCst.TypeLigne.TYPE_LIGNE_RISTOURNE)
					{
                        // This rewrites the header discount already copied above. None of the
                        // rebate line's own amounts are carried into the UI.
                        unDocumentUI.PourcentageRemise = unDocument.PourcentageRemise;
					}					
				}
			}
			// The instance passed in is the one returned.
			return unDocumentUI;
		}

		/// <summary>
		/// Transformer un DocumentUI en HistoriqueOperationMetaDocument
		/// </summary>
		/// <param name="unDocument">le document à transformer</param>
		/// <param name="leTypeOperation">l'opération</param>
		/// <param name="codeVendeur">le vendeur</param>
		/// <param name="codeSiteFact">le code site de facturation</param>
		/// <returns>un historique du document</returns>
		public static HistoriqueOperationMetaDocument DocumentUIVersHistoriqueOperationMetaDocument(DocumentUI unDocument,
			TypeHistoriqueOperationEnum leTypeOperation, string codeVendeur, string codeSiteFact)
		{
			// Each call creates two records, the operation and the document state, each with its
			// own fresh Guid. The seller code is stored as the operation's user code.
			HistoriqueOperationMetaDocument historiqueOperationMetaDocument = new HistoriqueOperationMetaDocument();
			historiqueOperationMetaDocument.CodeUtilisateur = codeVendeur;
			// DateTime.Now gives local time, not UTC.
			historiqueOperationMetaDocument.DateHeure = DateTime.Now;
			historiqueOperationMetaDocument.Id = Guid.NewGuid();
			historiqueOperationMetaDocument.TypeOperation = leTypeOperation;
			HistoriqueEtatDocument historique = new HistoriqueEtatDocument();
			// CodeClient stays unset when the document has no client; the view overload below
			// overwrites it anyway.
			if (unDocument.Client != null)
				historique.CodeClient = unDocument.Client.Code;
			historique.Id = Guid.NewGuid();
			historique.DocumentId = unDocument.Id;
			// codeSiteFact is stored as given, so an empty string is recorded when the caller
			// found no site.
			historique.CodeSiteFact = codeSiteFact;
			historique.TauxRemise = unDocument.PourcentageRemise;
			historique.CodeEntrepriseFacturante = unDocument.SocieteCode;
			historique.DocumentNr = unDocument.NrDocument;
			historique.TypeDocument = unDocument.TypeDocument;
			historiqueOperationMetaDocument.HistoriqueDocument = historique;

			return historiqueOperationMetaDocument;
		}

		/// <summary>
		/// Transformer un DocumentUIView en HistoriqueOperationMetaDocument
		/// </summary>
		/// <param name="unDocument">le document à transformer</param>
		/// <param name="leTypeOperation">l'opération</param>
		/// <param name="codeVendeur">le vendeur</param>
		/// <returns>un historique du document</returns>
		public static HistoriqueOperationMetaDocument DocumentUIVersHistoriqueOperationMetaDocument(Documents.SaisieDocumentVente.DocumentUIView unDocumentView,
			TypeHistoriqueOperationEnum leTypeOperation, string codeVendeur)
		{
            string codeSite = string.Empty;
            // The billing site code is looked up from the view's SiteId through the module's
            // SiteUIService. If the result fails CheckBusinessResult, codeSite stays empty and the
            // history is still built.
            var sd = unDocumentView.Module.InstanceFor<Tiers.SiteUIService>(Tiers.SiteUIService.DefaultDescription).DonnerElement(unDocumentView.SiteId);

            if (unDocumentView.CheckBusinessResult(sd))
            {
                codeSite = sd.Value.Code;
            }
            // The history is built from the entity being edited. The document number and client
            // code are then replaced by the view's values, so the view wins over UpdatingEntity
            // for these two fields. ClientCourant must be non-null.
            HistoriqueOperationMetaDocument histoORI = DocumentUIVersHistoriqueOperationMetaDocument(unDocumentView.UpdatingEntity, leTypeOperation,
                codeVendeur, codeSite);
            histoORI.HistoriqueDocument.DocumentNr = unDocumentView.NrDocument;
            histoORI.HistoriqueDocument.CodeClient = unDocumentView.ClientCourant.Code;
			return histoORI;					
		}

		/// <summary>
		/// Transformer un DocDetailUI en HistoriqueOperationMetaDocDetail
		/// </summary>
		/// <param name="unDocDetail">le détail</param>
		/// <param name="leTypeOperation">le type d'opération</param>
		/// <param name="codeVendeur">le vendeur</param>
		/// <returns>un historique du détail du document</returns>
		private static HistoriqueOperationMetaDocDetail DocDetailUIVersHistoriqueOperationMetaDocDetail(DocDetailUI unDocDetail,
			TypeHistoriqueOperationEnum leTypeOperation, string codeVendeur)
		{
			// As for the document history, the operation and the line state each get a fresh Guid,
			// and the time is local DateTime.Now.
			HistoriqueOperationMetaDocDetail docDetailHistorique = new HistoriqueOperationMetaDocDetail();
			docDetailHistorique.CodeUtilisateur = codeVendeur;
			docDetailHistorique.DateHeure = DateTime.Now;
			docDetailHistorique.Id = Guid.NewGuid();
			docDetailHistorique.TypeOperation = leTypeOperation;
			HistoriqueEtatDocDetail historiqueDocDetail = new HistoriqueEtatDocDetail();
			// Article code and label stay unset when Produit or its inner Produit is null; the
			// view overload fills them afterwards.
			if (unDocDetail.Produit != null && unDocDetail.Produit.Produit != null)
			{
				historiqueDocDetail.CodeArticle = unDocDetail.Produit.Produit.Code;
				historiqueDocDetail.LibelleArticle = unDocDetail.Produit.Produit.LibCourt;
			}
			historiqueDocDetail.Id = Guid.NewGuid();
			historiqueDocDetail.DocDetailId = unDocDetail.Id;
			historiqueDocDetail.MontantTTC = unDocDetail.MontantTTC;
			historiqueDocDetail.MontantHT = unDocDetail.MontantHT;
			// The VAT amount of a line is always recorded as 0, whatever the line holds.
			historiqueDocDetail.MontantTVA = 0;
			historiqueDocDetail.NrLigne = unDocDetail.NrLigne;
			// The recorded unit price is the TTC one, converted to double.
			historiqueDocDetail.PrixUnitaire = Convert.ToDouble(unDocDetail.PrixUnitaireTTC);
			historiqueDocDetail.QuantiteUnitaire = unDocDetail.QuantiteUnitaire;
			// The rate is the TTC discount as a percentage of the TTC amount. Example: a discount
			// of 5.00 on an amount of 50.00 gives 5 / 50 * 100 = 10. A zero amount skips the
			// division and leaves TauxRemise at its default.
			if (unDocDetail.MontantTTC != 0)
			{
				historiqueDocDetail.TauxRemise = unDocDetail.MontantRemiseTTC / unDocDetail.MontantTTC * 100;
			}

			docDetailHistorique.HistoriqueDocDetail = historiqueDocDetail;

			return docDetailHistorique;
		}

		/// <summary>
		/// Transformer un DocDetailUIView en HistoriqueOperationMetaDocDetail
		/// </summary>
		/// <param name="unDocDetail">le détail</param>
		/// <param name="leTypeOperation">le type d'opération</param>
		/// <param name="codeVendeur">le vendeur</param>
		/// <returns>un historique du détail du document</returns>
		public static HistoriqueOperationMetaDocDetail DocDetailUIVersHistoriqueOperationMetaDocDetail(Documents.SaisieDocumentVente.DocDetailUIView unDocDetailView,
			TypeHistoriqueOperationEnum leTypeOperation, string codeVendeur)
		{
			// Builds the record from the edited entity, then replaces the article label and code
			// with the view's LibelleCourt and ProduitUtilise.Code. ProduitUtilise must therefore
			// be non-null.
			HistoriqueOperationMetaDocDetail metaDocDetailHisto = DocDetailUIVersHistoriqueOperationMetaDocDetail(unDocDetailView.UpdatingEntity, leTypeOperation, codeVendeur);
			metaDocDetailHisto.HistoriqueDocDetail.LibelleArticle = unDocDetailView.LibelleCourt;
			metaDocDetailHisto.HistoriqueDocDetail.CodeArticle = unDocDetailView.ProduitUtilise.Code;
			return metaDocDetailHisto;
		}


	}
}
