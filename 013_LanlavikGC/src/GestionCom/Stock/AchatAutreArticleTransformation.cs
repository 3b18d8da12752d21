using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Data.EnumTypes;
using Lanlavik.ResourceInterfaces;

using Lanlavik.GC.GestionCom.Transformation;

namespace Lanlavik.GC.GestionCom.Stock
{
    using CO = Lanlavik.GC.ComptaMat;
	/// <summary>
	/// Transformation d'un achat autre article en mouvement de stock.
	/// </summary>
	public class AchatAutreArticleTransformation : MvtMetierTransformationBase
	{
		/// <summary>
		/// transformation entite en stock
		/// </summary>
		/// <param name="mvtStockARenvoyer">objet reprenant le mouvement de stock crée.</param>
		/// <param name="entiteATransformer">ttt en cours</param>
		/// <param name="fournisseurDonnees">fournisseur de données</param>
		/// <param name="businessResult">businessresult</param>
		public static void VersMvtStock(out MvtStock mvtStockARenvoyer, AchatAutreArticle entiteATransformer, FournisseurAchatAutreArticle fournisseurDonnees, BusinessResult businessResult)
		{
			// The stock movement is created even when the entity is null, so the out parameter is
			// always set and the control below still runs on an empty movement.
			mvtStockARenvoyer = new MvtStock();

			if (entiteATransformer != null)
			{
				// Copies the fields shared by all business movements before the nature and details
				// specific to this purchase are set.
				MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);

				// On défini le type du mouvement de stock, MvtStockNatureCode.AchatAutreArticle();
				mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.AchatAutreArticle;
				// Links the stock movement to the material-accounting movement, which must already
				// have its id on the entity.
				mvtStockARenvoyer.MvtComptaMatId = entiteATransformer.MvtComptaMatId;

				foreach (AchatAutreArticleDetail detailAchat in entiteATransformer.Details)
				{
                    // Lines with zero or negative quantity produce no stock detail; they are
                    // skipped rather than reported.
                    if (detailAchat.Quantite > 0)
                    {
					    // on ajoute le detail du mouvement de stock
					    MvtStockDetail detailMvtStock = new MvtStockDetail()
					    {
					    	DepotId = entiteATransformer.DepotId,
					        SocieteId = entiteATransformer.SocieteId,
					        EmplacementId = detailAchat.EmplacementId,
					        Dt = entiteATransformer.Dt,
					        UniteStockId = detailAchat.Produit.UniteStockId
					    };

						// le type de mouvement de stock associé au mouvement de stock est différent selon le type d'achat autre article
						if (entiteATransformer.TypeAchat == StockCst.AchatAutreArticleTypeAchatEnum.Achat)
						{
							// A purchase brings stock in; every other purchase type, including a
							// cellar transfer, takes it out.
							detailMvtStock.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
						}
						else
						{
							detailMvtStock.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
						}

					    detailMvtStock.ProduitId = detailAchat.Produit.Id;
					    detailMvtStock.FournisseurTiersId = detailAchat.FournisseurId;
					    detailMvtStock.Quantite = detailAchat.Quantite;
					    detailMvtStock.PrixUnitaire = detailAchat.PrixUnitaire;
					    detailMvtStock.LotId = detailAchat.Produit.LotId;
						// Stock for these items is always recorded as duty-suspended with no
						// fiscal state.
						detailMvtStock.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
						detailMvtStock.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
						// The packaging is copied only when the product has one, leaving the
						// detail's default otherwise.
						if (!detailAchat.Produit.CondiId.IsNullOrEmpty())
						{
							detailMvtStock.CondiId = detailAchat.Produit.CondiId;
						}
					        
					    // On ajoute le detailStock lié au mouvement de stock
					    mvtStockARenvoyer.MvtStockDetail.Add(detailMvtStock);
                    }
				}
			}

			// on transforme en mouvement de stock
			MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
		}
		/// <summary>
		/// Spécifique Op. Oeno
		/// TT AUTRE ARTICLE PAR BON SI PDT TTTOENO + PAS PDT DERIVE + TYP TTT MVT COMPTAMAT
		/// </summary>
		/// <param name="entiteATransformer">la cuverie entiteA transformer</param>
		/// <param name="fournisseurDonnees">le fournisseur de données</param>
		/// <returns>un businessResult contenant le mouvementComptaMat</returns>
		public static BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> VersMvtComptaMatOpOeno(AchatAutreArticle entiteATransformer, FournisseurAncetreMvtBase fournisseurDonnees)
		{
			// Both arguments are dereferenced unconditionally below, so null is rejected up front.
			Requires.NotNull(entiteATransformer, "entiteATransformer");
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> result = new BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat>();
			result.Value = VersEnteteMvtComptaMat(entiteATransformer);
			// Collects the supplier of every detail that counts, so the header gets a supplier
			// only when exactly one was seen.
			List<Guid> fournisseurConserve = new List<Guid>();

			foreach (AchatAutreArticleDetail detail in entiteATransformer.Details)
			{
				// Only products found in the oenological product list can produce accounting
				// lines; any other article is ignored here.
				PdtOeno produitOeno = fournisseurDonnees.ListeProduitOenologique.FirstOrDefault(x => object.Equals(x.Id, detail.Produit.Id));
				if (produitOeno != null)
				{
					TypeTraitementPdtOeno typeTraitement = fournisseurDonnees.TypeTraitementPdtOeno(produitOeno.TypeTraitementPdtOenoId);
					// Treatment types that do not move material accounting produce no line and
					// leave the supplier out of the count.
					if (typeTraitement != null && typeTraitement.MouvementeComptaMat)
					{
						// The supplier is recorded before the quantity check, so a zero-quantity
						// line still takes part in the single-supplier rule.
						if (!detail.FournisseurId.IsNullOrEmpty() && !fournisseurConserve.Contains(detail.FournisseurId.Value))
						{
							fournisseurConserve.Add(detail.FournisseurId.Value);
						}

						if (detail.Quantite > 0)
						{
							// Each counted line gives at least two entries: one for the holding
							// register and one for the return register, plus a third for some
							// treatment types.
							result.Value.Details.Add(CreerMvtComptaMatDetailPourRegistreDetention(entiteATransformer, detail, fournisseurDonnees, produitOeno.TypeTraitementPdtOenoId));

							MvtComptaMatDetail mvtComptaMatDetailRetourGalata = CreerMvtComptaMatParRegistreId(ParametreCst.Registre.RetourGalata.GetDataValue(), entiteATransformer, detail, fournisseurDonnees);
							result.Value.Details.Add(mvtComptaMatDetailRetourGalata);

							// For alcohol enrichment the return entry carries the title type of
							// the detail; acidification and deacidification add an entry for wine
							// removal, and the treatment named DETAC adds an entry for products
							// applied.
							if (string.Equals(produitOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.AJALC, StringComparison.OrdinalIgnoreCase))
							{
								mvtComptaMatDetailRetourGalata.TypeTitreMvtId = detail.TypeTitreMvtId;
							}
							else if (string.Equals(produitOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.ACID, StringComparison.OrdinalIgnoreCase) || string.Equals(produitOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DESAC, StringComparison.OrdinalIgnoreCase))
							{
								result.Value.Details.Add(CreerMvtComptaMatParRegistreId(ParametreCst.Registre.EnlevementVinDifferentAOC.GetDataValue(), entiteATransformer, detail, fournisseurDonnees));
							}
							else if (string.Equals(produitOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DETAC, StringComparison.OrdinalIgnoreCase))
							{
								result.Value.Details.Add(CreerMvtComptaMatParRegistreId(ParametreCst.Registre.ProduitPose.GetDataValue(), entiteATransformer, detail, fournisseurDonnees));
							}
						}
					}
				}
			}

			// With several different suppliers, or none, the header keeps no supplier. A supplier
			// repeated on several lines is counted once.
			if (fournisseurConserve.Count == 1)
			{
				result.Value.TiersId = fournisseurConserve[0];
			}

			// The control adds its errors to the same result, and Value stays set even when the
			// movement is invalid.
			MvtComptaMatRules.Controler(result.Value, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), result);
			
			return result;
		}

		/// <summary>
		/// Crée l'entête du mouvement de comptabilité matière à partir de l'achat autre article
		/// </summary>
		/// <param name="achatAutreArticle">l'achat autre article</param>
		/// <returns>l'entête du mouvement de comptabilité matière</returns>
		private static Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat VersEnteteMvtComptaMat(AchatAutreArticle achatAutreArticle)
		{
			// The reference text comes from a resource format that receives the purchase's piece
			// number.
			Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat =
				new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat()
				{
					Id = Guid.NewGuid(),
					MvtComptaMatCuverie = new MvtComptaMatCuverie(),
					DtReference = achatAutreArticle.Dt,
					DtSysteme = achatAutreArticle.DtSysteme,
					Observations = achatAutreArticle.Commentaire,
					PieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefReceptionFour"), achatAutreArticle.NrPiece)
				};
			// The cuverie extension must carry the header id so that both are saved as one
			// movement.
			mvtComptaMat.MvtComptaMatCuverie.MvtComptaMatId = mvtComptaMat.Id;

			return mvtComptaMat;
		}

		/// <summary>
		///  Mvt pour un registre de détention quelconque
		/// </summary>
		/// <param name="registreId">registre concerné</param>
		/// <param name="entiteATransformer">Achat autre article qui doit généré les mouvements na génération de documents</param>
		/// <param name="achatAutreArticleDetail">détail en cours</param>
		/// <param name="fournisseurDonnees">la classe qui gère les données liées à la creation du mouvement.</param>
		/// <returns>le mouvement de comptabilié matière crée </returns>
		private static MvtComptaMatDetail CreerMvtComptaMatParRegistreId(string registreId, AchatAutreArticle entiteATransformer, AchatAutreArticleDetail achatAutreArticleDetail, FournisseurAncetreMvtBase fournisseurDonnees)
		{
			// Every entry starts with zero volume and quantity, and only the holding-register
			// entry fills them in later. The oenological quantity is kept in QteOpOeno.
			MvtComptaMatDetail mvtComptaMatDetail = 
				new MvtComptaMatDetail()
				{
					Id = Guid.NewGuid(),
					MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie(),
					Dt = entiteATransformer.Dt,
					TypeMvtId = ParametreCst.MvtComptaMatType.TransfertPartiel.GetDataValue(),
					RegistreId = registreId,
					MvtComptaMatSensId = DonnerMvtComptaMatSens(entiteATransformer),
					MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.AutreArticle.GetDataValue(),
					DetentionDroitId = CO.Parametre.ParametreCst.DetentionDroitCode.Suspendu,
					EtatFiscalLogeId = CO.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun,
					Centilisation = 1,
					Volume = 0,
					Quantite = 0,
					EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
					CampagneId = fournisseurDonnees.CampagneCorrespondante.Id
				};
			// The cuverie extension must point back to its detail by id.
			mvtComptaMatDetail.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
			mvtComptaMatDetail.MvtComptaMatDetailCuverie.PdtOenoId = achatAutreArticleDetail.Produit.Id;
			mvtComptaMatDetail.MvtComptaMatDetailCuverie.QteOpOeno = achatAutreArticleDetail.Quantite;

			// Gives an empty lot number when the product has no lot or the lot cannot be found.
			mvtComptaMatDetail.NrLot = DonnerNrLot(achatAutreArticleDetail, fournisseurDonnees);

			return mvtComptaMatDetail;
		}	
		
		/// <summary>
		/// Mvt spécifique au registre de détention
		/// </summary>
		/// <param name="achatAutreArticle">Opération oeno</param>
		/// <param name="achatAutreArticleDetail">détail en cours</param>
		/// <param name="fournisseurDonnees">fournisseur de données</param>
		/// <param name="typeTraitementPdtOeno">type de traitement du produit oenologique</param>
		/// <returns>le mouvement de comptabilié matière crée </returns>
		private static MvtComptaMatDetail CreerMvtComptaMatDetailPourRegistreDetention(AchatAutreArticle achatAutreArticle, AchatAutreArticleDetail achatAutreArticleDetail, FournisseurAncetreMvtBase fournisseurDonnees, string typeTraitementPdtOeno)
		{
			MvtComptaMatDetail mvtComptaMatDetail = CreerMvtComptaMatParRegistreId(ParametreCst.Registre.RegistreDetention.GetDataValue(), achatAutreArticle, achatAutreArticleDetail, fournisseurDonnees);
			// When the fiscal warehouse address is in Spain, the entry moves to the oenological
			// register with a register movement type, and volume and quantity stay at zero.
			// Elsewhere it stays in the holding register with the quantity as its volume.
			if (fournisseurDonnees?.EntrepotFiscal?.AdressePostale != null && string.Equals(fournisseurDonnees.EntrepotFiscal.AdressePostale.Pays, Common.CommonCst.Pays.Pays_Espagne[Common.CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase))
			{
				mvtComptaMatDetail.RegistreId = ParametreCst.Registre.RegistreOeno.GetDataValue();
				mvtComptaMatDetail.TypeMvtRegistreId = DonnerTypeMvtRegistre(achatAutreArticle.TypeAchat);
			}
			else
			{
				// The quantity is used directly as the volume, for example 12.5 gives a volume of
				// 12.5.
				mvtComptaMatDetail.Volume = (decimal)achatAutreArticleDetail.Quantite;
				mvtComptaMatDetail.Quantite = achatAutreArticleDetail.Quantite;
				if (string.Equals(typeTraitementPdtOeno, ProduitCst.TypeTraitementPdtOeno.AJALC, StringComparison.OrdinalIgnoreCase))
				{
					mvtComptaMatDetail.TypeTitreMvtId = achatAutreArticleDetail.TypeTitreMvtId;
				}
			}
			mvtComptaMatDetail.ProduitId = achatAutreArticleDetail.Produit.Id;

			return mvtComptaMatDetail;
		}
		/// <summary>
		/// Any type other than a purchase is treated as a cellar transfer in the register.
		/// </summary>
		private static DeclarationCst.TypeMvtRegistreEnum DonnerTypeMvtRegistre(StockCst.AchatAutreArticleTypeAchatEnum achatAutreArticleType)
		{
			if (achatAutreArticleType == StockCst.AchatAutreArticleTypeAchatEnum.Achat)
			{
				return DeclarationCst.TypeMvtRegistreEnum.Achat;
			}
			else
			{
				return DeclarationCst.TypeMvtRegistreEnum.TransfertChai;
			}
		}
		/// <summary>
		/// Methode DonnerMvtComptaMatSens
		/// </summary>
		/// <param name="achatAutreArticle">Un Achat autre article</param>
		/// <returns>Le sens d'un MvtComptaMat</returns>
		private static string DonnerMvtComptaMatSens(AchatAutreArticle achatAutreArticle)
		{
			// An unknown purchase type leaves the direction empty.
			string res = string.Empty;
			if (achatAutreArticle.TypeAchat == StockCst.AchatAutreArticleTypeAchatEnum.Achat)
			{
				res = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
			}
			else if (achatAutreArticle.TypeAchat == StockCst.AchatAutreArticleTypeAchatEnum.TransfertChai)
			{
				res = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
			}
			return res;
		}
		/// <summary>
		/// Méthode Concevoir Mentions -> Donne le texte du numero de lot
		/// </summary>
		/// <param name="detail"> le détail d'un achat autre article</param>
		/// <param name="fournisseurDonnees">fournisseur de données</param>
		/// <returns>Donne le numéro de lot suivant l'etat des mentions</returns>
		private static string DonnerNrLot(AchatAutreArticleDetail detail, FournisseurAncetreMvtBase fournisseurDonnees)
		{
			if (detail.Produit.LotId.HasValue)
			{
				Lot lot = fournisseurDonnees.LotUtilise(detail.Produit.LotId);
				if (lot != null)
				{
					return lot.NrLot;
				}
			}
			return string.Empty;
		}
	}
}
