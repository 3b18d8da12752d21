/*
 * Records, modifies, loads and deletes a decondiBt operation and keeps its linked records in step:
 * a material-accounting movement, a stock movement with its detail lines, per-container
 * business-stock rows, and later inventories. Creation and modification first gather reference
 * data through RenseignerFournisseurDonnees. They then build the accounting movement, hand its id
 * to the stock movement, and save everything inside a GCDataAccessSession that is completed only
 * while the shared BusinessResult is still successful. Most steps are gated on that result, so one
 * failure skips the rest. Static helpers purge history, count purgeable rows and replay a list of
 * operations into a Divers movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class DecondiBtService : ServiceBase, IDecondiBtService
	{
		/// <summary>
		/// The three service fields are created on the first read of their property and then reused
		/// for the life of this DecondiBtService instance.
		/// </summary>
		private MvtStockService _mvtStockService;
		private ParamStockService _paramStockService;
		private Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService _mvtComptaMatService;

		/// <summary>
		/// Service de gestion des mouvements de stock : mouvement de stock détaillé
		/// </summary>
		public MvtStockService MvtStockService
		{
			get
            {
				if (_mvtStockService == null)
				{
					_mvtStockService = new MvtStockService();
				}
				return _mvtStockService;
			}
		}

		/// <summary>
		/// Service de gestion des paramètres de gestion du stock dont le numéro de pièce
		/// </summary>
		public ParamStockService ParamStockService
		{
			get
			{
				if (_paramStockService == null)
				{
					_paramStockService = new ParamStockService();
				}
				return _paramStockService;
			}
		}

		/// <summary>
		/// Supplies the accounting-movement service used to write entries on creation and
		/// modification, and to remove the previous entry on modification and deletion.
		/// </summary>
		public Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService MvtComptaMatService
		{
			get
			{
				if(_mvtComptaMatService == null)
				{
					_mvtComptaMatService = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
				}
				return _mvtComptaMatService;
			}
		}

		#region Création
		/// <summary>
		/// The piece number is settled before anything else because RenseignerFournisseurDonnees
		/// formats the accounting reference from decondiBt.NrPiece. nrPiece keeps the returned
		/// number even when a later step fails. The provider data is gathered only if numbering
		/// succeeded, and the save runs only if both earlier steps succeeded.
		/// </summary>
		public void Ajouter(DecondiBt decondiBt, ExoComptaMat exoComptaSocieNegociant, out int nrPiece, out BusinessResult gestionErreurs)
		{
			Lanlavik.Requires.NotNull(decondiBt, "decondiBt");

			gestionErreurs = new BusinessResult();
			// on renseigne entrepriseId et exercice
			FournisseurDecondiBtMvtComptaMat fournisseurDecondiBtMvtComptaMat = null;
			// mise à jour du Numéro de pièce de Paramètres stock
			BusinessResult bizServRenvoyerEtIncrementerNrPiece;
			nrPiece = ParamStockService.RenvoyerEtIncrementerNrPiece(decondiBt.NrPiece, out bizServRenvoyerEtIncrementerNrPiece);
			decondiBt.NrPiece = nrPiece;
			gestionErreurs.Merge(bizServRenvoyerEtIncrementerNrPiece);

			if (gestionErreurs.IsSuccess)
			{
				// sélection des données nécessaires pour les écritures
				fournisseurDecondiBtMvtComptaMat = RenseignerFournisseurDonnees(decondiBt, exoComptaSocieNegociant, gestionErreurs);
			}
			// appel de la méthode d'ajout
			if (gestionErreurs.IsSuccess)
			{
				gestionErreurs.Merge(Ajouter(decondiBt, fournisseurDecondiBtMvtComptaMat));
			}
		}

		/// <summary>
		/// The order matters: the accounting movement is written first because its id is passed to
		/// VersMvtStock and stored on decondiBt. After that come the stock movement, the container
		/// rows, the decondiBt row, the stock detail lines and the later inventories. All of it
		/// shares one session, which is completed only when every step succeeded.
		/// </summary>
		internal BusinessResult Ajouter(DecondiBt decondiBt, FournisseurDecondiBtMvtComptaMat fournisseurDecondiBtMvtComptaMat)
		{
			BusinessResult result = new BusinessResult();
			// Transfo décond BT pour mvtComptaMat
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(DecondiBtService)))
			{
				// Both ids stay Guid.Empty until the matching save returns a value. They are
				// copied onto decondiBt just before DecondiBtDAL.Ajouter.
				Guid mvtComptaMatId = Guid.Empty;
				Guid mvtStockId = Guid.Empty;
				// Mise à jour de la comptaMat : création d'un mvtComptaMat
				Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat = null;

				if (result.IsSuccess)
				{
					BusinessResult bizServDecondiBtTransformation;
					mvtComptaMat = DecondiBtTransformation.VersMvtComptaMat(decondiBt, fournisseurDecondiBtMvtComptaMat, out bizServDecondiBtTransformation);
					result.Merge(bizServDecondiBtTransformation);
					if (result.IsSuccess)
					{
						BusinessResult bizServAjouterEcriture = null;
						MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out bizServAjouterEcriture);
						result.Merge(bizServAjouterEcriture);
					}
				}

				// mise à jour de la zone /stock : création d'un mvtStock
				MvtStock mvtStock = null;
				if (result.IsSuccess)
				{
					BusinessResult bizservDecondiBtTransformation;
					// mvtComptaMatId comes from the AjouterEcriture call above, so the stock
					// movement is built against the entry just written.
					DecondiBtTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, decondiBt, fournisseurDecondiBtMvtComptaMat, out bizservDecondiBtTransformation);
					result.Merge(bizservDecondiBtTransformation);
					if (result.IsSuccess)
					{
						BusinessResult bizServSauverMvtStock;
						this.MvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out bizServSauverMvtStock);
						result.Merge(bizServSauverMvtStock);
					}

				}

				if (result.IsSuccess)
				{
					// One header row keyed by decondiBt.Id is saved, plus one row per container in
					// ListeContenantId.
					result.Merge(AjouterMvtStockMetier(decondiBt));
				}

				if (result.IsSuccess)
				{
					// Sauvegarder dans la BD
					decondiBt.MvtComptaMatId = mvtComptaMatId;
					decondiBt.MvtStockId = mvtStockId;
					DecondiBtDAL.Ajouter(decondiBt, result);

					// Detail lines are pushed to stock only when a stock movement with a detail
					// exists; otherwise this step is skipped without an error.
					if (result.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
					{
						StockDAL.AjouterExterne(mvtStock.MvtStockDetail, result, fournisseurDecondiBtMvtComptaMat);
					}

					if (result.IsSuccess)
					{
						InventaireServices invServ = new InventaireServices();
						// Inventories dated after this operation are handled in the Ajout context,
						// using the new stock and accounting movements.
						invServ.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, result, fournisseurDecondiBtMvtComptaMat);
					}

				}

				if (result.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
			return result;
		}

		#endregion

		#region Modification
		/// <summary>
		/// The accounting entry is replaced rather than edited. A new entry is written from the
		/// current data, the stock movement is updated in place, and the previous entry is deleted
		/// only after decondiBt is saved. mvtComptaMatId returns the new entry's id. Provider data
		/// is gathered before the session opens, and its errors go into the same gestionErreurs
		/// that the session receives.
		/// </summary>
		public void Modifier(DecondiBt decondiBt, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId, out BusinessResult gestionErreurs)
		{
			Lanlavik.Requires.NotNull(decondiBt, "decondiBt");


			mvtComptaMatId = Guid.Empty;
			gestionErreurs = new BusinessResult();
			// on renseigne entrepriseId et exercice
			FournisseurDecondiBtMvtComptaMat fournisseurDecondiBtMvtComptaMat = null;
			fournisseurDecondiBtMvtComptaMat = RenseignerFournisseurDonnees(decondiBt, exoComptaSocieNegociant, gestionErreurs);
			// appel de la méthode de modif
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DecondiBtService)))
			{
				Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat = null;

				// Récupérer Les id de MvtStock et comptaMat
				var lstdId = DecondiBtDAL.RenvoyerIdsMvtsStockMvtComptaMat(decondiBt.Id);
				gestionErreurs.Merge(lstdId);

				// Récupérer la valeur du Guid du Mvt de comptaMat
				Guid idComptaMatASupp = Guid.Empty;
				// Récupérer l'id stock s'il existe déjà!!
				if (!EnumerableHelper.IsNullOrEmpty(lstdId.Value))
				{
					if (lstdId.Value.First().Value != null)
					{
						idComptaMatASupp = lstdId.Value.First().Value.Value;
					}
					if (lstdId.Value.First().Key != null)
					{
						decondiBt.MvtStockId = lstdId.Value.First().Key.Value;
					}
				}

				InventaireServices invServ = new InventaireServices();
				bool gererInvPosterieur = false;
				if (gestionErreurs.IsSuccess)
				{
					// This is called while the old stock and accounting movements still exist. Its
					// boolean decides whether GererInventairesPosterieurs runs at the end.
					gererInvPosterieur = invServ.PreparerGestionInventairesPosterieurs(decondiBt.MvtStockId, idComptaMatASupp, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
				}

				MvtStock mvtStockAModifier = null;
				if (gestionErreurs.IsSuccess)
				{
					BusinessResult bizServChargerMvtStock;
					// The stock movement is loaded as it was before modification. Its detail
					// becomes the old side given to StockDAL.ModifierExterne.
					mvtStockAModifier = MvtStockService.ChargerMvtStock(decondiBt.MvtStockId, out bizServChargerMvtStock);
					gestionErreurs.Merge(bizServChargerMvtStock);
				}

				if (gestionErreurs.IsSuccess)
				{
					BusinessResult bizServDecondiBtTransformation;
					mvtComptaMat = DecondiBtTransformation.VersMvtComptaMat(decondiBt, fournisseurDecondiBtMvtComptaMat, out bizServDecondiBtTransformation);
					gestionErreurs.Merge(bizServDecondiBtTransformation);
					if (gestionErreurs.IsSuccess)
					{
						BusinessResult bizServAjouterEcriture = null;
						MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out bizServAjouterEcriture);
						gestionErreurs.Merge(bizServAjouterEcriture);
					}
				}

				MvtStock mvtStock;
				BusinessResult bizServDecondiBtTransformation1;
				DecondiBtTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, decondiBt, fournisseurDecondiBtMvtComptaMat, out bizServDecondiBtTransformation1);
				gestionErreurs.Merge(bizServDecondiBtTransformation1);
				if (gestionErreurs.IsSuccess)
				{
					BusinessResult bizServModifierMvtStock;
					MvtStockService.ModifierMvtStock(mvtStock, out bizServModifierMvtStock);
					gestionErreurs.Merge(bizServModifierMvtStock);
				}

				// This step is gated on gestionErreurs and its outcome is merged into it, so a
				// failure in the container update stops the commit.
				if (gestionErreurs.IsSuccess)
				{
					// MAJStocksMetier deletes this operation's container rows and writes them
					// again from the current ListeContenantId.
					gestionErreurs.Merge(MAJStocksMetier(decondiBt));
				}

				if (gestionErreurs.IsSuccess)
				{
					// Sauvegarder dans la BD
					decondiBt.MvtStockId = mvtStock.MvtStockId;
					decondiBt.MvtComptaMatId = mvtComptaMatId;
					DecondiBtDAL.Modifier(decondiBt, gestionErreurs);
				}

				// Supprimer le mouvement comptaMat
				if (gestionErreurs.IsSuccess && !idComptaMatASupp.IsNullOrEmpty())
				{
					BusinessResult bizServMvtComptaMatSupprimer;
					MvtComptaMatService.Supprimer(idComptaMatASupp, out bizServMvtComptaMatSupprimer, true);
					gestionErreurs.Merge(bizServMvtComptaMatSupprimer);
				}


				if (gestionErreurs.IsSuccess)
				{
					// The old and new detail lines are passed together, and either side may be
					// null when its movement is missing.
					StockDAL.ModifierExterne(mvtStockAModifier != null ? mvtStockAModifier.MvtStockDetail : null,
						mvtStock != null ? mvtStock.MvtStockDetail : null, gestionErreurs);
				}

				if (gestionErreurs.IsSuccess && gererInvPosterieur)
				{
					invServ.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDecondiBtMvtComptaMat);
				}

				if (gestionErreurs.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
		}
		#endregion

		#region Méthodes Privées
		/// <summary>
		/// Méthode permettant la mise à jour des stocks de chaque contenant
		/// </summary>
		/// <returns>BusinessResult</returns>
		private static BusinessResult MAJStocksMetier(DecondiBt decondiBt)
		{
			BusinessResult result = new BusinessResult();
			List<Guid> mvtFils = new List<Guid>();
			mvtFils.Add(decondiBt.Id);
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(DecondiBtService)))
			{
				result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(mvtFils, null, false));
				if (!result.IsSuccess)
				{
					return result;
				}
				if (decondiBt.ListeContenantId.IsNotNullOrEmpty())
				{
					result.Merge(AjouterMvtStockMetier(decondiBt));
					if (!result.IsSuccess)
					{
						return result;
					}
				}


				if (result.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
			return result;

		}

		/// <summary>
		/// A header row keyed by decondiBt.Id is saved first, then one container row per id in the
		/// list. For example, the list [A, B] gives the header plus two rows; an empty list gives
		/// only the header. The list is not deduplicated here, and the loop stops at the first
		/// failed save.
		/// </summary>
		private static BusinessResult AjouterMvtStockMetier(DecondiBt decondiBt)
		{
			BusinessResult result = new BusinessResult();
			MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
			result.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(decondiBt.Id));
			if (result.IsSuccess)
			{
				foreach (Guid contenantId in decondiBt.ListeContenantId)
				{
					MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant();
					mvtStockMetierDetailContenant.MvtStockMetierDetailId = decondiBt.Id;
					mvtStockMetierDetailContenant.ContenantId = contenantId;
					result.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
					if (!result.IsSuccess)
					{
						break;
					}
				}
			}
			return result;
		}
		#endregion

		#region Chargement
		/// <summary>
		/// The container list is filled only when the decondiBt row loaded without error.
		/// </summary>
		public DecondiBt ChargerParId(Guid decondiBtId, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();
			DecondiBt decondiBt = DecondiBtDAL.ChargerParId(decondiBtId, gestionErreurs);
			if (gestionErreurs.IsSuccess)
			{
				gestionErreurs.Merge(ChargerListeContenant(decondiBt));
			}
			return decondiBt;
		}

		/// <summary>
		/// Container ids are appended to decondiBt.ListeContenantId rather than replacing its
		/// contents.
		/// </summary>
		private static BusinessResult ChargerListeContenant(DecondiBt decondiBt)
		{
			BusinessResult br = new BusinessResult();
			List<MvtStockMetierDetailContenant> lstMvtStockMetierDetailContenant = StockDAL.ChargerMvtStockMetierDetail(decondiBt.Id, br);
			if (br.IsSuccess && lstMvtStockMetierDetailContenant.Count > 0)
			{
				foreach (var detail in lstMvtStockMetierDetailContenant)
				{
					decondiBt.ListeContenantId.Add(detail.ContenantId);
				}
			}
			return br;
		}

		#endregion

		/// <summary>
		/// Deletion runs only when both the stock and accounting movement ids are found; otherwise
		/// nothing is deleted and gestionErreur holds only the lookup result. The order is: prepare
		/// inventories, load the stock movement, delete decondiBt and its container rows, delete
		/// the stock movement, delete the accounting movement, and finally remove the detail lines
		/// and update inventories.
		/// </summary>
		public void SupprimerParId(Guid decondiBtId, out BusinessResult gestionErreur)
		{
			gestionErreur = new BusinessResult();

			// Récupérer les Id des MvtStock et MvtcomptaMat ASupp.
			var br = DecondiBtDAL.RenvoyerIdsMvtsStockMvtComptaMat(decondiBtId);
			gestionErreur.Merge(br);

			Guid? mvtStockAsupp = null, mvtComptaMatAsupp = null;
			if (!EnumerableHelper.IsNullOrEmpty(br.Value))
			{
				// Both Key and Value are copied as nullable ids. A missing id is handled by the
				// check below.
				mvtStockAsupp = br.Value.First().Key;
				mvtComptaMatAsupp = br.Value.First().Value;
			}


			if (!mvtStockAsupp.IsNullOrEmpty() && !mvtComptaMatAsupp.IsNullOrEmpty())
			{
				using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DecondiBtService)))
				{
					InventaireServices invServ = new InventaireServices();
					bool gererInvPosterieur = false;
					if (gestionErreur.IsSuccess)
					{
						gererInvPosterieur = invServ.PreparerGestionInventairesPosterieurs(mvtStockAsupp.Value, mvtComptaMatAsupp.Value, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
					}

					// The stock movement is loaded before deletion so its detail lines are still
					// available for StockDAL.SupprimerExterne afterwards.
					MvtStock mvtStockASupprimer = null;
					if (gestionErreur.IsSuccess)
					{
						BusinessResult bizServChargerMvtStock;
						mvtStockASupprimer = MvtStockService.ChargerMvtStock(mvtStockAsupp.Value, out bizServChargerMvtStock);
						gestionErreur.Merge(bizServChargerMvtStock);
					}

					if (gestionErreur.IsSuccess)
					{
						DecondiBtDAL.SupprimerParId(decondiBtId, gestionErreur);
					}

					// Supprimer le mvtstockMetierdetail
					SupprimerMvtStockMetierDetail(decondiBtId, gestionErreur);

					if (gestionErreur.IsSuccess)
					{
						// Supprimer le mouvement stock
						BusinessResult bizServSupprimer;
						MvtStockService.SupprimerParId(mvtStockAsupp.Value, out bizServSupprimer);
						gestionErreur.Merge(bizServSupprimer);

						if (gestionErreur.IsSuccess && !mvtComptaMatAsupp.IsNullOrEmpty())
						{
							// Supprimer le mouvement comptaMat
							BusinessResult bizServMvtComptaMatSupprimer;
							MvtComptaMatService.Supprimer(mvtComptaMatAsupp.Value, out bizServMvtComptaMatSupprimer, false);
							gestionErreur.Merge(bizServMvtComptaMatSupprimer);
						}
						if (gestionErreur.IsSuccess)
						{
							// The cleanup of detail lines and inventories merges into gestionErreur,
							// so its errors stop the commit.
							gestionErreur.Merge(SuppressionMvtStockEtMAJInventaires(invServ, gererInvPosterieur, mvtStockASupprimer));
						}

						if (gestionErreur.IsSuccess)
						{
							dataAccessSession.Complete();
						}
					}
				}
			}
		}

		/// <summary>
		/// The deletion runs only if br is still successful. Its outcome is merged into the
		/// caller's br.
		/// </summary>
		private static void SupprimerMvtStockMetierDetail(Guid decondiBtId, BusinessResult br)
		{
			if (br.IsSuccess)
			{
				List<Guid> listeMvt = new List<Guid>();
				listeMvt.Add(decondiBtId);
				br.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeMvt, null, true));
			}
		}

		/// <summary>
		/// mvtStockASupprimer is the copy loaded before the stock movement was deleted. The
		/// InventaireServices instance that ran PreparerGestionInventairesPosterieurs is passed in
		/// and called here without any movement.
		/// </summary>
		private static BusinessResult SuppressionMvtStockEtMAJInventaires(InventaireServices invServ, bool gererInvPosterieur, MvtStock mvtStockASupprimer)
		{
			BusinessResult result = new BusinessResult();
			if (mvtStockASupprimer != null)
			{
				// Supprimer les mouvements détails/produits
				StockDAL.SupprimerExterne(mvtStockASupprimer.MvtStockDetail, result);
			}
			if (result.IsSuccess && gererInvPosterieur)
			{
				invServ.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, result);
			}
			return result;
		}

		#region Renseignement des paramètres nécessaires pour les ecritures sur processus interne
		/// <summary>
		/// Several id lists are collected in one pass and loaded together by
		/// AlimenterDecondiBtFournisseurDonnees. The vrac products are the stock product, the vrac
		/// product of its family and the obtained vrac product. The lots are the product lot and
		/// the vrac lot. The conditionnements are the Vrac code and the product's CondiId.
		/// Container codes and depot/company data are then added. retourDonnees.Value is returned
		/// even after a failure.
		/// </summary>
		private static FournisseurDecondiBtMvtComptaMat RenseignerFournisseurDonnees(DecondiBt decondiBt, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
		{
			DecondiBtVersMvtComptaMatTransformationBDD bddTransfo = new DecondiBtVersMvtComptaMatTransformationBDD();
			List<Guid> prdListeVracIds = new List<Guid>();
			List<Guid> prdListeConditionneIds = new List<Guid>();
			List<Guid> lotListeIds = new List<Guid>();
			List<Guid> condiListeIds = new List<Guid>();

			// S1
			prdListeVracIds.Add(decondiBt.ProduitStockViti.Id);
			// S2
			Produit produitConditionne = ProduitDAL.ChargerProduitParId(decondiBt.ProduitStockViti.Id, gestionErreurs);
			var familleIdProduitConditionne = produitConditionne.FamPdtId;
			var prdListeProduitVrac = ProduitDAL.ChargerListeProduitVracVinAlc(gestionErreurs);
			// Id du Vrac Viti.
			var prdId = prdListeProduitVrac.Find(p => Lanlavik.GuidHelper.IsEqual(p.FamPdtId, familleIdProduitConditionne));
			if (!prdListeVracIds.Contains(prdId.Id))
			{
				prdListeVracIds.Add(prdId.Id);
			}
			// S3
			if (!decondiBt.VracObtenuProduitId.IsNullOrEmpty())
			{
				prdId = prdListeProduitVrac.Find(p => Lanlavik.GuidHelper.IsEqual(p.Id, decondiBt.VracObtenuProduitId));
				// Duplicates are skipped; if the obtained vrac product is the same as the family
				// one, the list holds two ids instead of three.
				if (!prdListeVracIds.Contains(prdId.Id))
				{
					prdListeVracIds.Add(prdId.Id);
				}
			}

			// L1
			if (!decondiBt.ProduitStockViti.LotId.IsNullOrEmpty())
			{
				lotListeIds.Add(decondiBt.ProduitStockViti.LotId.Value);
			}

			// C1
			foreach (Guid contenantId in decondiBt.ListeContenantId)
			{
				// Container ids are deduplicated, so [A, A, B] becomes [A, B].
				if (prdListeConditionneIds.IndexOf(contenantId) == -1)
				{
					prdListeConditionneIds.Add(contenantId);
				}
			}

			// C2
			if (!decondiBt.LotVracId.IsNullOrEmpty())
			{
				if (!lotListeIds.Contains(decondiBt.LotVracId.Value))
				{
					lotListeIds.Add(decondiBt.LotVracId.Value);
				}
			}


			// Cond_1
			List<Guid> conditions = new List<Guid>();
			// nonPhyList is passed to the loader empty.
			List<Guid> nonPhyList = new List<Guid>();
			// Charger l'id de "Vrac"
			var vrac = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
			if (vrac != null)
			{
				condiListeIds.Add(vrac.Id);
			}
			// CondiId is added only when the earlier product loads, which share gestionErreurs,
			// reported no error.
			if (gestionErreurs.IsSuccess)
			{
				condiListeIds.Add(decondiBt.ProduitStockViti.CondiId);
			}

			// The reference is built from a resource format string and the piece number, using the
			// invariant culture.
			string reference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceDecondiBt"), decondiBt.NrPiece);
			var retourDonnees = bddTransfo.AlimenterDecondiBtFournisseurDonnees(exoComptaSocieNegociant, prdListeVracIds, lotListeIds, condiListeIds, nonPhyList, decondiBt.DepotId, decondiBt.SocieteId, decondiBt.Dt, reference, decondiBt.ProduitStockViti.Id);
			gestionErreurs.Merge(retourDonnees);

			if (gestionErreurs.IsSuccess)
			{
				var resultContenant = SharedServiceProviderHelper<IContenantService>.Instance.ChargerCodesContenantsDepuisListeId(prdListeConditionneIds);
				// The container lookup result is merged into retourDonnees, and each code is added
				// to ListeCodeContenant under its dictionary key.
				retourDonnees.Merge(resultContenant);
				if ((retourDonnees.IsSuccess) && (resultContenant.Value != null))
				{
					foreach (var contenant in resultContenant.Value)
					{
						retourDonnees.Value.ListeCodeContenant.Add(contenant.Key, contenant.Value);
					}
				}
			}
			if (gestionErreurs.IsSuccess)
			{
				List<DepotSociete> listeDepotsSocietes = new List<DepotSociete>();
				// A single depot/company pair is passed, taken from the operation itself.
				listeDepotsSocietes.Add(new DepotSociete{DepotId = decondiBt.DepotId, SocieteId = decondiBt.SocieteId});
				BusinessResult bizServCompleterDonneesComptaMat;
				bddTransfo.CompleterDonneesComptaMat(retourDonnees.Value, listeDepotsSocietes, decondiBt.Dt, out bizServCompleterDonneesComptaMat);
				gestionErreurs.Merge(bizServCompleterDonneesComptaMat);
			}

			return retourDonnees.Value;
		}
		#endregion


		/// <summary>
		/// The nullable filters are forwarded unchanged to the DAL.
		/// </summary>
		public static BusinessResult<List<DecondiBt>> ChargerDecondiBtParEntrFiscDate(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax)
		{
			return DecondiBtDAL.ChargerDecondiBtParEntrFiscDate(entrFiscId, dateMin, dateMax);
		}

		/// <summary>
		/// Each operation is converted into the Divers movement after its provider data is gathered
		/// with the exercise of its selling company. The loop stops at the first failure.
		/// </summary>
		public static BusinessResult DecondiBtRegulActivationDemat(Divers mvtDivers, List<DecondiBt> listeDecondiBt)
		{
			Lanlavik.Requires.NotNull(listeDecondiBt, "listeDecondiBt");

			var result = new BusinessResult();

			// on charge TOUS les exoComptaMat des sociétés vendeuses des DecondiBtListe afin de NE PAS interroger la BdD pour chaque produitStockViti
			// car besoin d'un exo pour charger le tiers civilité et l'intervenant rattaché à l'exo pour identifier si établissement
			var listeExoComptaMat = new List<ExoComptaSocie>();
			foreach (var decondiBt in listeDecondiBt)
			{
				// A cached exercise matches when its company matches and DtDebut <= Dt < DtFin.
				// Two operations of the same company within one exercise therefore cause a single
				// load.
				var exoComptaMat = listeExoComptaMat.FirstOrDefault(x => Lanlavik.GuidHelper.IsEqual(x.SocieteId, decondiBt.SocieteId) && DateTime.Compare(x.DtDebut, decondiBt.Dt) <= 0 && DateTime.Compare(x.DtFin, decondiBt.Dt) > 0);
				if (exoComptaMat == null)
				{
					BusinessResult bizServChargerExoComptaMat;
					exoComptaMat = EntrepriseFacturanteService.ChargerExoComptaMat(decondiBt.SocieteId, decondiBt.Dt, out bizServChargerExoComptaMat);
					result.Merge(bizServChargerExoComptaMat);
					// The loaded exercise is cached even when its load reported an error.
					listeExoComptaMat.Add(exoComptaMat);
				}

				var fournisseurDecondiBtMvtComptaMat = RenseignerFournisseurDonnees(decondiBt, ExoComptaMatRules.TransformerExoComptaSocie(exoComptaMat), result);
				result.Merge(DecondiBtTransformation.DecondiBtVersMvtDivers(mvtDivers, decondiBt, fournisseurDecondiBtMvtComptaMat));
				if (!result.IsSuccess)
				{
					break;
				}
			}
			return result;
		}


		/// <summary>
		/// purgerHistoriqueDecondiBt
		/// </summary>	
		public static BusinessResult<int> PurgerHistoriqueDecondiBt(DateTime dtSuppression, Guid entrepriseId)
		{
			BusinessResult<int> result = new BusinessResult<int>();
			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(DecondiBtService)))
			{
                // Renvoyer la liste d'id des DecondiBt qui vont être purgés.
                var br = DecondiBtDAL.ChargerDecondiBtIdAPurger(dtSuppression, entrepriseId);
                result.Merge(br);

                if (result.IsSuccess)
                {
                    // Supprimer l'historique des mouvements stock, compta mat, détruit, décond bt, corres acquittement.
                    result = DecondiBtDAL.PurgerHistoriqueDecondiBt(dtSuppression, entrepriseId);
                    if (result.IsSuccess)
                    {
                        // Suppression dans les tables MvtStockMetier et MvtStockMetierDetailContenant.
                        result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(br.Value, null, true));
                    }
                }

                if (result.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// This takes the same date and company arguments as PurgerHistoriqueDecondiBt and forwards
		/// them to the DAL.
		/// </summary>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
		{
			return DecondiBtDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId );
		}

	}

}
