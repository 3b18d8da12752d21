using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	/// <summary>
	/// Classe représentant le ViewController de la vue <see cref="ParamsDocItalieUIView" />.
	/// </summary>
	public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, SaisieParamsDocItalie.ParamsDocItalieUIView>
	{
		#region METHODES
		#region FONCTIONS PRIVEES

		/// <summary>
		/// Affectations les paramètres client a doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="parametres">La classe représentant les paramètres de documents italiens.</param>
		/// <param name="client">Le client.</param>
		private static void AffecterParamClientADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, ParamsDocItalie parametres, Lanlavik.GC.GestionCom.Tiers.ClientListe client)
		{
			// The client settings are replaced only when at least one tag is configured.
			// FirstOrDefault yields null when the client has no entry in
			// ListeParamDocItalieClient, and that null is passed to SetParamClient.
			if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseArticles)
				|| !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BalisePointVente)
				|| !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseFournisseur)
				|| !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseLieuLivraison))
			{
				writer.SetParamClient(parametres.ListeParamDocItalieClient.FirstOrDefault(x => x.TiersId.IsEqual(client.Id)));
			}
		}

		/// <summary>
		/// Affectations du GLN société et livraison à doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe représentant une document à imprimer.</param>
		/// <returns>Message d'erreur le cas échéant</returns>
		private Lanlavik.Data.BusinessResult AffecterGLNSocieteEtLivraisonADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document)
		{
			// The supplier GLN is checked before the delivery GLN. If the company GLN fails, the
			// method returns at once and the delivery GLN is never looked up.
			var br = new BusinessResult();
			if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseFournisseur))
			{
				br.Merge(AlimenterGlnSociete(writer, document.SocieteId));
				if (!this.CheckBusinessResult(br))	return br;
			}
			if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseLieuLivraison))
			{
				// The delivery GLN result is returned whether or not CheckBusinessResult accepts
				// it. The caller has to inspect br to see a failure.
				br.Merge(AlimenterGlnLivraisonClient(writer, document.DocumentTiers.TiersId));
				this.CheckBusinessResult(br);
				return br;
			}
			return br;
		}

		/// <summary>
		/// Si le document courant possède un transporteur, la fonction affecte ce transporteur
		/// à l'objet de type <see cref="DocItalieWriter" /> qui permettra d'écrire le XML final.
		/// </summary>
		/// <param name="writer">La classe d'écriture du document XML au format Italien</param>
		/// <param name="document">Le document courant</param>
		/// <returns>Vrai si le transporteur doit être affecté, faux dans le cas contraire</returns>
		private bool TryAffecterTransporteurADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document)
		{
			// A document with no carrier, or whose carrier lookup fails, returns false and leaves
			// the writer's carrier untouched.
			if (!document.DocumentTiers.TransporteurId.IsNullOrEmpty())
			{
				BusinessResult<Lanlavik.GC.GestionCom.Tiers.Transporteur> brTransporteur = this.InstanceFor<Lanlavik.GC.GestionCom.Tiers.TransporteurUIService>().DonnerElement(document.DocumentTiers.TransporteurId.Value);
				if (this.CheckBusinessResult(brTransporteur))
				{
					writer.SetTransporteur(brTransporteur.Value);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Affectations des lignes documents a doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe repésentant un document à l'impression.</param>
		/// <param name="cacheParamTva">Représente un cache de paramétrage italien de TVA.</param>
		/// <param name="parametres">La classe representant les paramètres de document italien.</param>
		/// <param name="listeTiersLivre">La liste de tiers livré à ajouter.</param>
		/// <param name="listeParamCommentaireParType">La liste de paramétrage de commentaire par type.</param>
		/// <returns>Message d'erreur le cas échéant.</returns>
		private BusinessResult AffecterLignesDocumentsADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, Cache<EntityKey, ParamDocItalieTVA> cacheParamTva, ParamsDocItalie parametres, List<Tiers.Tiers> listeTiersLivre, Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType)
		{
			var br = new BusinessResult();
			// Product types are compared ordinally against their data values. Lines that are
			// neither stockable nor comment products are skipped without any message.
			var typeProduitStockable = Lanlavik.Data.EnumHelper.GetDataValue(GC.GestionCom.Produits.TypeProduitEnum.Stockable);
			var typeProduitCommentaire = Lanlavik.Data.EnumHelper.GetDataValue(GC.GestionCom.Produits.TypeProduitEnum.Commentaire);
			foreach (var docDetail in document.Lignes)
			{
				var brProduit = this.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>().DonnerElement(docDetail.Produit.ProduitId);
				br.Merge(brProduit);
				// The accumulated result is checked, not only the product lookup. An error merged
				// by an earlier line therefore also stops the loop at the next product.
				if (!this.CheckBusinessResult(br))
				{
					return br;
				}

				if (string.Equals(brProduit.Value.TypeProduitId, typeProduitStockable, StringComparison.Ordinal))
				{
					// A stockable line without a VAT code, or with a code missing from the Italian
					// VAT settings, adds an error for that line number. The loop still goes on, so
					// all faulty lines are reported together.
					if (!docDetail.DocumentDetailSynthese.CodeTVA.IsNullOrEmpty())
					{
						if (parametres.ListParamDocItalieTVA.Exists(x => string.Equals(x.CodeTVA, docDetail.DocumentDetailSynthese.CodeTVA, StringComparison.Ordinal)))
						{
							Lanlavik.GC.GestionCom.Compta.TaxeValeurAjoutee tva = DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, docDetail.DocumentDetailSynthese.CodeTVA);

							// tiersLivre stays null when no delivered parties were loaded or none
							// matches the line's TiersLivreId.
							Lanlavik.GC.GestionCom.Tiers.Tiers tiersLivre = null;
							if (!listeTiersLivre.IsNullOrEmpty())
							{
								tiersLivre = listeTiersLivre.FirstOrDefault(x => x.Id.IsEqual(docDetail.DocumentDetailInformation.TiersLivreId));
							}

							writer.AjouterLigneArticleCommercialisable(
									docDetail,
									tva,
									cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA = docDetail.DocumentDetailSynthese.CodeTVA })),
									brProduit.Value,
									this.CreerDocumentDetailAutre(docDetail),
									tiersLivre);
						}
						else
						{
							br.Merge(AjouterErreurDocAvecTvaAchat(document.NrDocument, docDetail.NrLigne));
						}
					}
					else
					{
						br.Merge(AjouterErreurDocSansTvaLigne(document.NrDocument, docDetail.NrLigne));
					}
				}
				else if (string.Equals(brProduit.Value.TypeProduitId, typeProduitCommentaire, StringComparison.Ordinal))
				{
					// A comment product becomes an "other" comment line only if its article is
					// configured under the Other or OtherLignes comment types. Any other comment
					// article is ignored.
					if (listeParamCommentaireParType.ContainsKey(ITATypeCommentaireEnum.Other) || listeParamCommentaireParType.ContainsKey(ITATypeCommentaireEnum.OtherLignes))
					{
						if (ParamsDocItalieRules.RenvoyerListeCommentairePourListeValeursTypeCommentaire(listeParamCommentaireParType, new List<ITATypeCommentaireEnum> { ITATypeCommentaireEnum.Other, ITATypeCommentaireEnum.OtherLignes }).Any(p => p.ArticleId.IsEqual(docDetail.Produit.ProduitId)))
						{
							writer.AjouterLigneCommentaireAutre(docDetail.DocumentDetailInformation.DesignationLongueLigne);
						}
					}
				}
			}

			// The transport line is added after every article and comment line, so it is always
			// written last.
			br.Merge(this.AffecterLigneFraisTransportADocItalieWriter(writer, document, cacheParamTva));

			return br;
		}

		/// <summary>
		/// Affecter ligne frais transport à doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe représentant un document à imprimer.</param>
		/// <param name="cacheParamTva">Représente un cache de paramétrage italien de TVA.</param>
		/// <returns>Message d'erreur le cas échaunt.</returns>
		private BusinessResult AffecterLigneFraisTransportADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, Cache<EntityKey, ParamDocItalieTVA> cacheParamTva)
		{
			var br = new BusinessResult();
			// Only the first port line whose sale unit code equals the PortDû value is used. A
			// port line without a VAT code produces no transport line.
			Lanlavik.GC.GestionCom.Documents.DocumentDetailBase docDetail = document.Ports.FirstOrDefault(x => string.Equals(x.Produit.UniteVenteCode, Lanlavik.Data.EnumHelper.GetDataValue(GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum.PortDû), StringComparison.Ordinal));

            if (docDetail != null && !StringHelperGc.IsNullOrEmptyWithTrim(docDetail.DocumentDetailSynthese.CodeTVA))
            {
				Lanlavik.GC.GestionCom.Compta.TaxeValeurAjoutee tva = DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, docDetail.DocumentDetailSynthese.CodeTVA);

				// With no long designation, the product code is written into the line itself. This
				// changes the document detail that other steps read later, including the VAT step,
				// which uses the same Ports entry.
				if (string.IsNullOrEmpty(docDetail.DocumentDetailInformation.DesignationLongueLigne))
				{
					BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> brPro = this.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>().DonnerElement(docDetail.Produit.ProduitId);

					br.Merge(brPro);

					if (!this.CheckBusinessResult(br))
					{
						return br;
					}

					docDetail.DocumentDetailInformation.DesignationLongueLigne = brPro.Value.Code;
				}

				writer.AjouterLigneFraisTransport(
						docDetail,
						tva,
						cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA = docDetail.DocumentDetailSynthese.CodeTVA })));
            }

			return br;
		}

		/// <summary>
		/// Affecter TVA à doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe représentant un document à imprimer.</param>
		/// <param name="cacheParamTva">Représente un cache de paramétrage italien de TVA.</param>
		/// <param name="parametres">La classe representant les paramètres de document italien.</param>
		/// <param name="br">Le contexte d'informations transmis par l'appelant.</param>
		private void AffecterTVAADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, Cache<EntityKey, ParamDocItalieTVA> cacheParamTva, ParamsDocItalie parametres, BusinessResult br)
		{
			// The same PortDû port line is selected here as in the transport step, so its VAT code
			// is counted in the VAT summary.
			Lanlavik.GC.GestionCom.Documents.DocumentDetailBase docDetail = document.Ports.FirstOrDefault(x => string.Equals(x.Produit.UniteVenteCode, Lanlavik.Data.EnumHelper.GetDataValue(GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum.PortDû), StringComparison.Ordinal));
			// The stored VAT summary may lack codes that appear on lines. Each missing code is
			// added with zero amounts and the rate of the first rate value of that VAT. For
			// example, a line with a code absent from the summary adds an entry with MtHT 0, MtTVA
			// 0 and that rate.
			List<DocumentTVA> listeTVADocument = DocumentInteropServiceProxy.Instance.DonnerListeDocumentTVA(document.Id);
			var listeDocumentDetail = new List<Lanlavik.GC.GestionCom.Documents.DocumentDetailBase>();
			listeDocumentDetail.AddRange(document.Lignes);

			if (docDetail != null)
			{
				listeDocumentDetail.Add(docDetail);
			}

			foreach (Lanlavik.GC.GestionCom.Documents.DocumentDetailBase docDetailBase in listeDocumentDetail)
			{
				if (!StringHelperGc.IsNullOrEmptyWithTrim(docDetailBase.DocumentDetailSynthese.CodeTVA))
				{
					string codeTVA = docDetailBase.DocumentDetailSynthese.CodeTVA;
					if (!listeTVADocument.Exists(x => string.Equals(x.CodeTVA, codeTVA, StringComparison.Ordinal)))
					{
						Lanlavik.GC.GestionCom.Compta.TaxeValeurAjoutee tva = DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, codeTVA);
						listeTVADocument.Add(new DocumentTVA
						{
							CodeTVA = codeTVA,
							MtHT = 0,
							MtTVA = 0,
							Taux = tva.Identification.ListeValeurTauxTVA.First().Taux.Value
						});
					}
				}
			}

			if (!parametres.ListParamDocItalieTVA.IsNullOrEmpty() && !listeTVADocument.IsNullOrEmpty())
			{
				// The document is marked as split payment as soon as one configured SplitPaiement
				// code appears in its VAT list. This comparison ignores case, unlike the other
				// code comparisons.
				foreach (ParamDocItalieTVA paramTva in parametres.ListParamDocItalieTVA.Where(x => x.TypeEligibiliteTVA == ITATypeEligibiliteTVAEnum.SplitPaiement).ToList())
				{
					if (!listeTVADocument.Where(x => string.Equals(x.CodeTVA, paramTva.CodeTVA, StringComparison.OrdinalIgnoreCase)).IsNullOrEmpty())
					{
						writer.EstDocumentSplitPaiement = true;
						break;
					}
				}
			}

			foreach (DocumentTVA tva in listeTVADocument)
			{
				if (parametres.ListParamDocItalieTVA.Exists(x => string.Equals(x.CodeTVA, tva.CodeTVA, StringComparison.Ordinal)))
				{
					// Only the first rebate line carrying this VAT code is subtracted. For
					// example, MtHT 100 and MtTVA 22 with a rebate of HT 10 and TTC 12.2 give MtHT
					// 90 and MtTVA 19.8.
					Lanlavik.GC.GestionCom.Documents.DocumentDetailBase ristourne = document.Ristournes.FirstOrDefault(x => string.Equals(x.DocumentDetailSynthese.CodeTVA, tva.CodeTVA, StringComparison.Ordinal));
					if (ristourne != null)
					{
						tva.MtHT -= ristourne.DocumentDetailSynthese.MontantHT;
						tva.MtTVA -= (ristourne.DocumentDetailSynthese.MontantTTC - ristourne.DocumentDetailSynthese.MontantHT);
					}

					writer.AjouterDocumentTva(tva, cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA = tva.CodeTVA })));
				}
				else if (!br.HasViolations(GC.GestionCom.BusinessErrorKindsGestionCom.ParamDocItalie.DocAvecTvaAchat))
				{
					br.Merge(AjouterErreurDocAvecTvaAchat(document.NrDocument));
				}
			}
		}

		/// <summary>
		/// Affecter réglement à doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe représentant un document à imprimer.</param>
		/// <param name="listeParamCommentaireParType">La liste de paramétrage de commentaire par type.</param>
		/// <param name="paramReglementParCode">La liste de paramétrage de réglement par code.</param>
		private void AffecterReglementADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType, Dictionary<string, ParamDocItalieReglement> paramReglementParCode)
		{
			// Terms are written only when a payment mode is set and due dates exist. The indexer
			// throws KeyNotFoundException if the mode has no entry in paramReglementParCode.
			if (!string.IsNullOrEmpty(document.DocumentInformation.ModeReglement))
			{
				List<ReglementEcheance> listeReglementEcheance = DocumentInteropServiceProxy.Instance.DonnerListeReglementEcheance(document.Id);
				if (!listeReglementEcheance.IsNullOrEmpty())
				{
					writer.SetParamReglement(paramReglementParCode[document.DocumentInformation.ModeReglement]);
					writer.SetListeMontantReglement(listeReglementEcheance);

					// BIC and IBAN are filled only when matching comment settings exist; the out
					// variable is reused for IBAN.
					if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.BIC, out List<ParamDocItalieArticle> liste))
					{
						this.AlimenterBic(writer, document, liste);
					}

					if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.IBAN, out liste))
					{
						this.AlimenterIBAN(writer, document, liste);
					}
				}
			}
		}

		/// <summary>
		/// Essayer la gestion des numéro compteur et retourner si il y a un problème.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="estPremiereGeneration">Si c'est une première génération.</param>
		/// <returns>Retourne si il y a une erreur et si c'est une première génération.</returns>
		private BusinessResult<bool> TryGererNumeroCompteur(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, bool estPremiereGeneration)
		{
			// Value returns the "first generation" flag to the caller so that it can be passed to
			// the next document.
			var br = new BusinessResult<bool>();
			br.Value = estPremiereGeneration;

			// A writer without a document leaves the counter untouched and is neither numbered nor
			// completed.
			if (writer.HasDocument())
			{
				// After the first generation, each document takes a freshly incremented counter
				// from the service.
				if (!estPremiereGeneration)
				{
					BusinessResult<int> brJouerGeneration = ServiceProviderHelper<IParamsDocItalieService>.Instance.DonnerCompteurIncremente();
					br.Merge(brJouerGeneration);

					if (!this.CheckBusinessResult(br))
					{
						return br;
					}

					this.NumeroGeneration = brJouerGeneration.Value;
				}
				else
				{
					// On the first generation, the number already held in NumeroGeneration is
					// saved. The flag is then reset so that later documents increment instead.
					BusinessResult brSauverCompteur = ServiceProviderHelper<IParamsDocItalieService>.Instance.SauverCompteur(this.NumeroGeneration);
					br.Merge(brSauverCompteur);

					if (!this.CheckBusinessResult(br))
					{
						return br;
					}

					br.Value = false;
				}

				// The counter must be set before Complete finalises the writer.
				writer.SetCompteur(this.NumeroGeneration);
				writer.Complete();
			}

			return br;
		}

		/// <summary>
		/// Affecter CPR à doc italie writer.
		/// </summary>
		/// <param name="writer">Classe représentant une writer pour générer un document italie.</param>
		/// <param name="document">Classe représentant un document à imprimer.</param>
		/// <param name="listeCode">La liste de code.</param>
		/// <param name="paramTaxeParCode">La liste de paramétrage de taxe par code.</param>
		/// <param name="cacheParamTva">Représente un cache de paramétrage italien de TVA.</param>
		private static void AffecterTaxeCPRADocItalieWriter(GC.GestionCom.Documents.ExportItalie.V16.DocItalieWriter writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, List<string> listeCode, Dictionary<string, ParamDocItalieTaxe> paramTaxeParCode, Cache<EntityKey, ParamDocItalieTVA> cacheParamTva)
		{
			foreach (DocumentTaxe taxe in DocumentInteropServiceProxy.Instance.DonnerListeDocumentTaxe(document.Id, listeCode))
			{
				// Every tax code returned must exist in paramTaxeParCode, otherwise the indexer
				// throws. A tax without a VAT code is written with a null VAT setting.
				ParamDocItalieTaxe paramTaxe = paramTaxeParCode[taxe.Code];

				ParamDocItalieTVA paramTva = null;
				if (!string.IsNullOrEmpty(taxe.CodeTVA))
                {
					paramTva = cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA = taxe.CodeTVA }));
				}

				writer.AjouterTaxeCassaProfessionale(taxe, paramTaxe, paramTva);
			}
		}

		/// <summary>
		/// Traitements final de génération du document.
		/// </summary>
		/// <param name="parametres">La classe représentant les paramètres de documents italiens.</param>
		/// <param name="listeDocumentGenereId">La liste des documents générés.</param>
		/// <param name="cheminSousDossierDate">Chemin du sous dossier de la date.</param>
		private void TraitementFinalGenererDocument(ParamsDocItalie parametres, List<Guid> listeDocumentGenereId, string cheminSousDossierDate)
		{
			// If reading the counter fails, NumeroGenerationMinimum keeps its previous value.
			// Otherwise it becomes the counter plus one, for example 41 gives 42.
			BusinessResult<int> brCompteurGenActuel = ServiceProviderHelper<IParamsDocItalieService>.Instance.DonnerCompteur();
			if (this.CheckBusinessResult(brCompteurGenActuel))
			{
				this.NumeroGenerationMinimum = brCompteurGenActuel.Value + 1;
			}

			DateTime date = DateTime.Today;

			// Only generated documents are stamped with today's date and cleared from the
			// to-generate list. The others keep their state when the settings are saved.
			var listeParamDocItalie = parametres.ListeParamDocItalieDocument.FindAll(x => listeDocumentGenereId.Contains(x.DocumentId));
			foreach (ParamDocItalieDocument paramDocItalieDocument in listeParamDocItalie)
			{
				paramDocItalieDocument.DateTraitement = date;
				paramDocItalieDocument.EstAGenerer = false;
			}

			this.CheckBusinessResult(ServiceProviderHelper<IParamsDocItalieService>.Instance.SauverParamsDocItalie(parametres, EtapeCreationParamDocItalieEnum.Etape2, true));
			// The date subfolder is removed when nothing was generated. Directory.Delete without
			// recursion throws if the folder still holds files.
			if (!listeDocumentGenereId.Any())
			{
				Directory.Delete(cheminSousDossierDate);
			}
		}

		/// <summary>
		/// Chargement de la liste des tiers de livraison.
		/// </summary>
		/// <param name="listeTiersIdLiv">La liste de tiers Id de livraison.</param>
		/// <returns>Résultat de la récupération de la liste des tiers à Livrer.</returns>
		private BusinessResult<List<Tiers.Tiers>> ChargerListeTiersLivraison(IEnumerable<Guid?> listeTiersIdLiv)
		{
			var br = new BusinessResult<List<Tiers.Tiers>>();
			br.Value = new List<Tiers.Tiers>();
			// Null or empty identifiers are skipped. A failed lookup is merged into the result but
			// does not stop the loop, so the list holds only the parties that were found.
			foreach (Guid? idTiers in listeTiersIdLiv)
			{
				if (idTiers.HasValue && !idTiers.IsNullOrEmpty())
				{
					BusinessResult<Tiers.Tiers> brTiers = this.InstanceFor<Tiers.TiersUIService>().DonnerElement(idTiers.Value);
					br.Merge(brTiers);
					if (brTiers.IsSuccess && brTiers.Value != null)
					{
						br.Value.Add(brTiers.Value);
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Create a nouveau DocumentDetailAutre.
		/// </summary>
		/// <param name="docDetail">La classe représentant un Détail de document simple.</param>
		/// <returns>Le nouveau DocumentDetailAutre créé.</returns>
		private DocumentDetailAutre CreerDocumentDetailAutre(Lanlavik.GC.GestionCom.Documents.DocumentDetailBase docDetail)
		{
			var ddAutre = new DocumentDetailAutre();
			// A single result is shared by the lot, packaging-condition and container lookups.
			// Once one fails, the later values are no longer copied even if their own lookups
			// succeed, and the errors are reported together afterwards.
			var br = new BusinessResult();
			if (!docDetail.Produit.LotId.IsNullOrEmpty())
			{
				BusinessResult<Lanlavik.GC.GestionCom.Produits.Lot> brLot = this.InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>().DonnerElement(docDetail.Produit.LotId.Value);
				br.Merge(brLot);
				if (br.IsSuccess && brLot.Value != null)
				{
					ddAutre.CodeLot = brLot.Value.NrLot;
				}
			}

			if (!docDetail.Produit.CondiId.IsNullOrEmpty())
			{
				BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> brConditionnement = this.InstanceFor<Lanlavik.GC.GestionCom.Produits.ConditionnementUIService>().DonnerElement(docDetail.Produit.CondiId);
				br.Merge(brConditionnement);
				if (br.IsSuccess && brConditionnement.Value != null)
				{
					ddAutre.DesignationConditionnement = brConditionnement.Value.LibCourt;
				}
			}

			if (!docDetail.DocumentDetailInformation.EmballageId.IsNullOrEmpty())
			{
				BusinessResult<Lanlavik.GC.GestionCom.Produits.Emballage> brEmballage = this.InstanceFor<Lanlavik.GC.GestionCom.Produits.EmballageUIService>().DonnerElement(docDetail.DocumentDetailInformation.EmballageId.Value);
				br.Merge(brEmballage);
				if (br.IsSuccess && brEmballage.Value != null)
				{
					ddAutre.DesignationEmballage = brEmballage.Value.LibCourt;
				}
			}

			this.CheckBusinessResult(br);

			// Parcel count and weights are copied even when the lookups fail.
			ddAutre.NbColis = docDetail.DocumentDetailInformation.NbColis;
			ddAutre.PoidsBrut = docDetail.DocumentDetailInformation.PoidsBrut;
			ddAutre.PoidsNet = docDetail.DocumentDetailInformation.PoidsNet;
			ddAutre.Tare = docDetail.DocumentDetailInformation.Tare;

			return ddAutre;
		}
		#endregion FONCTIONS PRIVEES
		#endregion METHODES
	}
}
