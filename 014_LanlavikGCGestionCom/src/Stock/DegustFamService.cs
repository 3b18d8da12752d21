using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.Infrastructure.Configuration;
using Lanlavik.GC.Common;

using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Personnes.DAL;
using Lanlavik.GC.GestionCom.Personnes;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{

	/// <summary>
	/// Gère les actions effectuées avec la Degustation Consommation Familiale (service métier).
	/// </summary>
	public class DegustFamService : ServiceBase, IDegustFamService
	{
		/// <summary>
		/// Sauvegarde la degustation Famille.
		/// </summary>
		/// <param name="degustFamASauver">La degustation Famille à sauvegarder.</param>
		/// <param name="gestionErreur">Le résultat.</param>
		/// <param name="NrPiece">Le numéro de pièce </param>
		/// <param name="exoComptaSocieNegociant">L'exocompta matière dans le cas d'un poste </param>
		public void SauverDegustFam(DegustFam degustFamASauver
									, ExoComptaMat exoComptaSocieNegociant
									, out int NrPiece
									, out BusinessResult gestionErreur)
		{
			// Details is enumerated without a null check, so a tasting with a null Details
			// collection throws below.
			Requires.NotNull(degustFamASauver, "degustFamASauver");

			gestionErreur = new BusinessResult();
			NrPiece = 0;

			Guid IdMvt;
			BusinessResult internalGestionErreur = new BusinessResult();
			DegustFamVersMvtComptaMatTransformationBDD versMvtComptaMat = new DegustFamVersMvtComptaMatTransformationBDD();

			#region Recherche des IDs produits, lots,
			// récupère dans la boucle tous les ID nécessaires
			List<Guid> listeProduitsId = new List<Guid>();
			List<Guid> listeLotsId = new List<Guid>();
			List<Guid> listeCapsulesId = new List<Guid>();
			List<Guid> listeCondiProduitId = new List<Guid>();
			foreach (DegustFamDetail degustFamDetail in degustFamASauver.Details)
			{
				if (!listeProduitsId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.ProduitDetail.Id); }))
				{
					listeProduitsId.Add(degustFamDetail.ProduitDetail.Id);
				}

				if (!GuidHelper.IsNullOrEmpty(degustFamDetail.ProduitDetail.LotId) && !listeLotsId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.ProduitDetail.LotId.Value); }))
				{
					listeLotsId.Add(degustFamDetail.ProduitDetail.LotId.Value);
				}

				// Capsule lots go into the same list as product lots, because the provider loads
				// all lots together.
				if (!GuidHelper.IsNullOrEmpty(degustFamDetail.LotCapsuleId) && !listeLotsId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.LotCapsuleId.Value); }))
				{
					listeLotsId.Add(degustFamDetail.LotCapsuleId.Value);
				}

				if (!GuidHelper.IsNullOrEmpty(degustFamDetail.CapsuleId) && !listeCapsulesId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.CapsuleId.Value); }))
				{
					listeCapsulesId.Add(degustFamDetail.CapsuleId.Value);
				}

				if (!GuidHelper.IsNullOrEmpty(degustFamDetail.ProduitDetail.CondiId) && !listeCondiProduitId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.ProduitDetail.CondiId); }))
				{
					listeCondiProduitId.Add(degustFamDetail.ProduitDetail.CondiId);
				}
			}

			#endregion


			// A tasting id not yet in the database means creation; any other id means modification
			// of the existing records.
			if (gestionErreur.IsSuccess && !DegustFamDAL.ExisterDegustFam(degustFamASauver.Id, gestionErreur))
			{
				//Création : ajout des écritures MvtComptaMat
				using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreur,typeof(DegustFamService)))
				{
					if (gestionErreur.IsSuccess)
					{
						// The piece number is taken and incremented inside the transaction, so a
						// rollback does not use up a number.
						int nouveauNrPiece =new ParamStockService().RenvoyerEtIncrementerNrPiece(degustFamASauver.NrPiece, out internalGestionErreur);
						degustFamASauver.NrPiece = nouveauNrPiece;
						NrPiece = nouveauNrPiece;
						gestionErreur.Merge(internalGestionErreur);
					}

					#region fournisseur de données pour écriture comptable matière

					if (gestionErreur.IsSuccess)
					{
						// The invariant culture keeps the piece reference format the same whatever
						// the server culture.
						string referenceTransfert = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceDegustConsoFam"), degustFamASauver.NrPiece);

						FournisseurDegustFamMvtComptaMat fournisseurDegustFamConsoFam = versMvtComptaMat.AlimenterDegustFournisseurDonnees(
							   exoComptaSocieNegociant
							   , listeProduitsId
							   , listeLotsId
							   , degustFamASauver.DepotId
							   , degustFamASauver.SocieteId
							   , degustFamASauver.Dt
							   , referenceTransfert
							   , listeCondiProduitId
							   , listeCapsulesId
							   , internalGestionErreur);
						gestionErreur.Merge(internalGestionErreur);
						if (gestionErreur.IsSuccess)
						{
							List<DepotSociete> ldepotSociete = new List<DepotSociete>();
							ldepotSociete.Add(new DepotSociete() { SocieteId = degustFamASauver.SocieteId, DepotId = degustFamASauver.DepotId });
							BusinessResult gestionErreurInternal;
							versMvtComptaMat.CompleterDonneesComptaMat(fournisseurDegustFamConsoFam, ldepotSociete, degustFamASauver.Dt, out gestionErreurInternal);
							gestionErreur.Merge(gestionErreurInternal);
						}

						//Affectation des valeurs associées au mvtStock & mvtComptaMat 
						Guid mvtComptaMatId = Guid.Empty;
						MvtComptaMat mvtComptaMat = null;
						if (gestionErreur.IsSuccess)
						{
							mvtComptaMat = DegustFamTransformation.VersMvtComptaMat(degustFamASauver, fournisseurDegustFamConsoFam, gestionErreur);
						}
						if (gestionErreur.IsSuccess)
						{
							BusinessResult sauverGestionErreur = null;
							// Guid.Empty as the second argument and mvtComptaMatId passed by ref:
							// the new ledger entry's id comes back in mvtComptaMatId and is then
							// linked to the stock movement.
							new MvtComptaMatService().Sauver(mvtComptaMat, Guid.Empty, ref mvtComptaMatId, ref sauverGestionErreur);
							gestionErreur.Merge(sauverGestionErreur);
						}
						if (gestionErreur.IsSuccess)
						{
							gestionErreur.Merge(AjouterMvtStockMetierDetail(degustFamASauver.Details));
						}
					#endregion

						#region Constitution du mvtStock

						if (gestionErreur.IsSuccess)
						{
							// The ledger entry is saved first so its id can be stored on the stock
							// movement before that movement is saved.
							MvtStock mvtStock = this.AffecterMvtStock(degustFamASauver, fournisseurDegustFamConsoFam, gestionErreur);
							mvtStock.MvtComptaMatId = mvtComptaMatId;
							//Sauvegarde du mvtStock
							new MvtStockService().SauverMvtStock(mvtStock, out IdMvt, out internalGestionErreur);
							gestionErreur.Merge(internalGestionErreur);
							//Enregistrement de l'id du mvtstck à partir de l'id du mvt stock créé
							degustFamASauver.MvtStockId = IdMvt;
							if (gestionErreur.IsSuccess)
							{
								//Enregistrement de l'id du mvtComptaMat à partir de l'id du MVT CoomptaMat créé
								degustFamASauver.MvtComptaMatId = mvtComptaMatId;
								//Enregistrement de la dégustation famille dans nos nouvelles tables métier
								DegustFamDAL.SauverDegustFam(degustFamASauver, gestionErreur);
								if (gestionErreur.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
								{
									// External stock quantities are updated only after the tasting
									// itself has been saved successfully.
									StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreur, fournisseurDegustFamConsoFam);
								}
							}

							#region Gestion des Inventaires
							// en cas de lien sur un inventaire posterieur
							if (gestionErreur.IsSuccess)
							{
								InventaireServices inventaires = new InventaireServices();
								// Later inventories are adjusted last, once the stock movement and
								// the ledger entry both exist.
								inventaires.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout,
																		gestionErreur, fournisseurDegustFamConsoFam);
							}
							#endregion
						}

					#endregion
					}

					if (gestionErreur.IsSuccess)
					{
						// Without Complete, disposing the session rolls back every write made
						// above.
						dataSession.Complete();
					}
				}
			}
			else
			{
				//Modification : modification des écritures MvtComptaMat
				using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreur, typeof(DegustFamService)))
				{
						// On modification the existing piece number is kept and not incremented.
						NrPiece = degustFamASauver.NrPiece;
						string referenceTransfert = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceDegustConsoFam"), degustFamASauver.NrPiece);

						FournisseurDegustFamMvtComptaMat fournisseurDegustFamConsoFam = versMvtComptaMat.AlimenterDegustFournisseurDonnees(
							   exoComptaSocieNegociant
							   , listeProduitsId
							   , listeLotsId
							   , degustFamASauver.DepotId
							   , degustFamASauver.SocieteId
							   , degustFamASauver.Dt
							   , referenceTransfert
							   , listeCondiProduitId
							   , listeCapsulesId
							   , internalGestionErreur);
						gestionErreur.Merge(internalGestionErreur);

						if (gestionErreur.IsSuccess)
						{
							List<DepotSociete> ldepotSociete = new List<DepotSociete>();
							ldepotSociete.Add(new DepotSociete() { SocieteId = degustFamASauver.SocieteId, DepotId = degustFamASauver.DepotId });
							BusinessResult gestionErreurInternal;
							versMvtComptaMat.CompleterDonneesComptaMat(fournisseurDegustFamConsoFam, ldepotSociete, degustFamASauver.Dt, out gestionErreurInternal);
							gestionErreur.Merge(gestionErreurInternal);
						}

						// Only the first pair is used: the key is the stock movement id and the
						// value is the ledger entry id.
						BusinessResult<Dictionary<Guid?, Guid?>> resultatIds = DegustFamDAL.RenvoyerIdsMvtsStockMvtComptaMat(degustFamASauver.Id);

						gestionErreur.Merge(resultatIds);

						Guid mvtComptaMatIdASupprimer = Guid.Empty;
						if (!EnumerableHelper.IsNullOrEmpty(resultatIds.Value))
						{
							if (resultatIds.Value.First().Value.HasValue)
							{
								mvtComptaMatIdASupprimer = resultatIds.Value.First().Value.Value;
							}
							if (resultatIds.Value.First().Key.HasValue)
							{
								degustFamASauver.MvtStockId = resultatIds.Value.First().Key.Value;
							}
						}

						#region Gestion des Inventaires
						InventaireServices inventaires = new InventaireServices();
						bool gestionInventaire = false;
						if (gestionErreur.IsSuccess)
						{
							// Must run before the stock movement is changed, so that the state of
							// later inventories is taken from the data as it stands before the
							// edit.
							gestionInventaire = inventaires.PreparerGestionInventairesPosterieurs(degustFamASauver.MvtStockId,
																						mvtComptaMatIdASupprimer,
																						InventaireServices.ContexteSaisieEnum.Modification,
																						gestionErreur);
						}
						#endregion

						MvtStock mvtStockExterneAvantModification = null;
						if (gestionErreur.IsSuccess)
						{
							// The old movement is kept so that external stock can be updated from
							// the difference between the old and new details.
							mvtStockExterneAvantModification = new MvtStockService().ChargerMvtStock(degustFamASauver.MvtStockId, out internalGestionErreur);
							gestionErreur.Merge(internalGestionErreur);
						}


						#region Enregistrement de la dégustation famille dans la compta Materiel

						Guid mvtComptaMatId = Guid.Empty;
						MvtComptaMat mvtComptaMat = null;
						if (gestionErreur.IsSuccess)
						{
							mvtComptaMat = DegustFamTransformation.VersMvtComptaMat(degustFamASauver, fournisseurDegustFamConsoFam, gestionErreur);
						}
						if (gestionErreur.IsSuccess)
						{
							// A new ledger entry is written and the old one is deleted further
							// down, instead of editing it in place.
							new MvtComptaMatService().AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out gestionErreur);
						}

						// Gestion des détails métiers rattachés
						if (gestionErreur.IsSuccess)
						{
							// The old detail-to-container links are removed before new ones are
							// added; false marks modification mode, not deletion.
							gestionErreur.Merge(SupprimerMvtStockMetierDetail(degustFamASauver, false));
							if (gestionErreur.IsSuccess)
							{
								gestionErreur.Merge(AjouterMvtStockMetierDetail(degustFamASauver.Details));
							}
						}
						#endregion

						MvtStock mvtStockExterne = null;
						if (gestionErreur.IsSuccess)
						{
							mvtStockExterne = this.AffecterMvtStock(degustFamASauver, fournisseurDegustFamConsoFam, gestionErreur);
							mvtStockExterne.MvtComptaMatId = mvtComptaMatId;

							if (gestionErreur.IsSuccess)
							{
								//modification de la comptamat dans le MVt stock
								new MvtStockService().ModifierMvtStock(mvtStockExterne, out internalGestionErreur);
								gestionErreur.Merge(internalGestionErreur);
							}
							if (gestionErreur.IsSuccess)
							{
								//Enregistrement de la dégustation famille dans nos nouvelles tables métier
								degustFamASauver.MvtComptaMatId = mvtComptaMatId;
								degustFamASauver.MvtStockId = mvtStockExterne.MvtStockId;
								DegustFamDAL.ModifierDegustFam(degustFamASauver, gestionErreur);
								// The previous ledger entry is deleted only after the tasting
								// points to the new one, so it is never left without an entry.
								if (gestionErreur.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatIdASupprimer))
								{
									BusinessResult internalGestionErreur2;
									new MvtComptaMatService().Supprimer(mvtComptaMatIdASupprimer, out internalGestionErreur2, true);
									gestionErreur.Merge(internalGestionErreur2);
								}
							}
						}

						if (gestionErreur.IsSuccess)
						{
							StockDAL.ModifierExterne(mvtStockExterneAvantModification != null ? mvtStockExterneAvantModification.MvtStockDetail : null, mvtStockExterne != null ? mvtStockExterne.MvtStockDetail : null, gestionErreur);
						}

						#region Gestion des Inventaires
						if (gestionErreur.IsSuccess && gestionInventaire)
						{
							inventaires.GererInventairesPosterieurs(mvtStockExterne, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification,
																		gestionErreur, fournisseurDegustFamConsoFam);
						}
						#endregion
						if (gestionErreur.IsSuccess)
						{
							dataSession.Complete();
						}
					}
			}
		}

		/// <summary>
		/// Ajoute (ou met à jour) l'association entre les détails métiers et les contenants utilisés.
		/// </summary>
		/// <param name="degustFamDetail">Les détails de la dégustation famille.</param>
		/// <returns>
		/// Résultat contenant une éventuelle erreur.
		/// </returns>
		private static BusinessResult AjouterMvtStockMetierDetail(IEnumerable<DegustFamDetail> degustFamDetail)
		{
			// Errors are merged and the loop goes on; later details are still saved after an
			// error, but their container links are skipped.
			BusinessResult gestionErreur = new BusinessResult();
			MvtStockMetierService service = new MvtStockMetierService();

			foreach (DegustFamDetail detail in degustFamDetail)
			{
				gestionErreur.Merge(service.SauverMvtStockMetierDetail(detail.Id));
				if (gestionErreur.IsSuccess)
				{
					// One link is written for each container, and each link carries the detail's
					// full volume.
					foreach (Guid contenantId in detail.ProduitDetail.ListeContenantId)
					{
						MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant()
						{
							MvtStockMetierDetailId = detail.Id,
							ContenantId = contenantId,
							Volume = detail.Volume
						};
						gestionErreur.Merge(service.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
					}
				}
			}
			return gestionErreur;
		}

		/// <summary>
		/// Supprime l'association entre les détails métiers et les contenants utilisés.
		/// </summary>
		/// <param name="uneDegustFam">La dégustation famille.</param>
		/// <param name="enModeSuppression">Est en mode suppression (true) ou en mode modification (false).</param>
		/// <returns>
		/// Résultat contenant une éventuelle erreur.
		/// </returns>
		private static BusinessResult SupprimerMvtStockMetierDetail(DegustFam uneDegustFam, bool enModeSuppression)
		{
			BusinessResult gestionErreur = new BusinessResult();
			foreach (DegustFamDetail detail in uneDegustFam.Details)
			{
				gestionErreur.Merge(new MvtStockMetierService().SupprimerMvtStockMetierDetail(detail.Id, uneDegustFam.MvtStockId, enModeSuppression));
			}
			return gestionErreur;
		}

		/// <summary>
		/// Charge les informations, affecte les valeurs pour construire les éléments d'un MvtStock
		/// à partir de la dégustation famille. 
		/// </summary>
		/// <param name="degustFamASauver">La dégustation famille à sauvegarder.</param>
		/// <param name="fournisseurDonnees">Le fournisseur de données</param>
		/// <param name="gestionErreur">La gestion des erreurs.</param>
		/// <returns>
		/// La transformation.
		/// </returns>
		private MvtStock AffecterMvtStock(DegustFam degustFamASauver, FournisseurDegustFamMvtComptaMat fournisseurDonnees, BusinessResult gestionErreur)
		{
			BusinessResult busGestionResult;
			MvtStock mvtStock = null;

			// récupère les infos de produits et conditionnement
			List<Conditionnement> listeConditionnements = new ProduitService().ChargerListeConditionnement(out busGestionResult);
			gestionErreur.Merge(busGestionResult);

			ParamStock paramStock = null;
			if (gestionErreur.IsSuccess)
			{
				paramStock = ParamStockDAL.ChargerParamStock(gestionErreur);
			}

			List<Produit> listeProduits = null;
			List<FamArt> listeFamArts = null;
			List<Produit> listeProduitsVracVinAlc = null;
			if (gestionErreur.IsSuccess)
			{
				List<Guid> listeProduitsId = new List<Guid>();
				foreach (DegustFamDetail degustFamDetail in degustFamASauver.Details)
				{
					if (!listeProduitsId.Exists(delegate(Guid id) { return GuidHelper.IsEqual(id, degustFamDetail.ProduitDetail.Id); }))
					{
						listeProduitsId.Add(degustFamDetail.ProduitDetail.Id);
					}
				}
				List<Lanlavik.GC.ComptaMat.Parametre.VinAlc> listeVinAlc;
				ProduitDAL.ChargerListesInfoProduit(listeProduitsId, out listeProduits, out listeFamArts, out listeVinAlc, gestionErreur);
			}

			if (gestionErreur.IsSuccess)
			{
				listeProduitsVracVinAlc = ProduitDAL.ChargerListeProduitVracVinAlc(gestionErreur);
			}

			if (gestionErreur.IsSuccess)
			{
				mvtStock = DegustFamTransformation.VersMvtStock(degustFamASauver, listeConditionnements, paramStock,
																listeProduits, listeFamArts, listeProduitsVracVinAlc, fournisseurDonnees, gestionErreur);

			}
			return mvtStock;
		}

		/// <summary>
		/// Supprime la dégustation à partir de son id.
		/// </summary>
		/// <param name="Id">L'ID de la dégustation à supprimer.</param>
		/// <param name="gestionErreur">Le résultat.</param>
		public void SupprimerDegustFamParId(Guid Id, out BusinessResult gestionErreur)
		{
			// An unknown id does nothing and returns success, unless loading reported an error.
			gestionErreur = new BusinessResult();
			BusinessResult InternalGestionErreur;

			DegustFam degustFam = DegustFamDAL.ChargerParId(Id, gestionErreur);
			if (degustFam != null)
			{
				using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreur,typeof(DegustFamService)))
				{
					// gestion des inventaires
					InventaireServices inventaires = new InventaireServices();
					bool gestionInventaire = false;
					if (gestionErreur.IsSuccess)
					{
						// Prepared before any deletion so the inventory check still sees the
						// records that are about to be removed.
						gestionInventaire = inventaires.PreparerGestionInventairesPosterieurs(degustFam.MvtStockId,
																					degustFam.MvtComptaMatId,
																					InventaireServices.ContexteSaisieEnum.Suppression,
																					gestionErreur);
					}
					MvtStock mvtStockASuppimer = null;
					if (gestionErreur.IsSuccess)
					{
						// Loaded before deletion; its details are needed afterwards to reverse the
						// external stock.
						mvtStockASuppimer = new MvtStockService().ChargerMvtStock(degustFam.MvtStockId, out InternalGestionErreur);
						gestionErreur.Merge(InternalGestionErreur);
					}

					if (gestionErreur.IsSuccess)
						DegustFamDAL.SupprimerParId(Id, gestionErreur);
					if (gestionErreur.IsSuccess && !GuidHelper.IsNullOrEmpty(degustFam.MvtStockId))
					{
						//suppression du mouvement de stock
						new MvtStockService().SupprimerParId(degustFam.MvtStockId, out InternalGestionErreur);
						gestionErreur.Merge(InternalGestionErreur);
					}
					if (gestionErreur.IsSuccess && !GuidHelper.IsNullOrEmpty(degustFam.MvtComptaMatId))
					{
						//suppression en comptabilité matiière
						BusinessResult p_BusGestionErreurAutre;
						new MvtComptaMatService().Supprimer(degustFam.MvtComptaMatId, out p_BusGestionErreurAutre, false);
						gestionErreur.Merge(p_BusGestionErreurAutre);
					}
					if (gestionErreur.IsSuccess && mvtStockASuppimer != null)
					{
						StockDAL.SupprimerExterne(mvtStockASuppimer.MvtStockDetail, gestionErreur);
					}

					#region Gestion des Inventaires
					if (gestionErreur.IsSuccess && gestionInventaire)
					{
						// Null arguments are passed because, on deletion, there is no new movement
						// or entry to apply.
						inventaires.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression,
																	gestionErreur, null);
					}
					#endregion
					// Suppression des listes
					if (gestionErreur.IsSuccess)
					{
						gestionErreur.Merge(SupprimerMvtStockMetierDetail(degustFam, true));
					}
					if (gestionErreur.IsSuccess)
					{
						dataSession.Complete();
					}
				}
			}
		}

		/// <summary>
		/// Charge la dégustation famille par l'id.
		/// </summary>
		/// <param name="Id">L'id de la dégustation famille.</param>
		/// <param name="gestionErreur">Le résultat.</param>
		/// <returns>
		/// La dégustation famille chargée par l'id.
		/// </returns>
		public DegustFam ChargerDegustFamParId(Guid Id, out BusinessResult gestionErreur)
		{
			gestionErreur = new BusinessResult();

			DegustFam deguftFam = DegustFamDAL.ChargerParId(Id, gestionErreur);
			return deguftFam;
		}


		#region Methodes de purge
		/// <summary>
		/// Purge de l'historique concernant les degustFam
		/// </summary>
		/// <param name="dtSuppression">Date jusqu'a laquelle on souhaite faire la suppression</param>
		/// <param name="entrepriseId">id de l'entreprise a supprimer</param>
		/// <remarks>
		/// La requete permet de supprimer d'abord les enregistrements en rapport avec des champs "List" dans les DegustFam et DegustFamDetaill
		/// On supprimer ensuite tous les enregistrement ayant une date de creation anterieure à la date demandée (Parametre dtSuppression). 
		/// </remarks>
		public static BusinessResult<int> PurgerHistoriqueDegustFam(DateTime dtSuppression, Guid entrepriseId)
		{
			BusinessResult<int> businessResult = new BusinessResult<int>();
			using (GCDataAccessSession dataSession = new GCDataAccessSession(businessResult, typeof(DegustFamService)))
			{
				// The detail ids are read before the details are purged; after that they can no
				// longer be found by date.
				BusinessResult<List<Guid>> resultat = DegustFamDAL.ChargerDegustFamDetailIdAPurger(dtSuppression, entrepriseId);
				businessResult.Merge(resultat);

				if (businessResult.IsSuccess)
				{
					businessResult.Merge(DegustFamDAL.PurgerHistoriqueDegustFamDetail(dtSuppression, entrepriseId));

					if (businessResult.IsSuccess)
					{
						// The detail ids are still used to remove their business links after the
						// detail rows are gone, all within the same transaction.
						businessResult.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(resultat.Value, null, true));

						if (businessResult.IsSuccess)
						{
							// Replaces the result rather than merging into it, so only this last
							// step's outcome and count are returned.
							businessResult = DegustFamDAL.PurgerHistoriqueDegustFam(dtSuppression, entrepriseId);
						}
					}
				}  

				// Complète la transaction
				if (businessResult.IsSuccess)
				{
					dataSession.Complete();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Determine le nombre d'enregistrement à supprimer en fonction de la date choisie.
		/// </summary>
		/// <param name="dtSuppression">Date jusqu'a laquelle on souhaite faire la suppression</param>
		/// <param name="entrepriseId">id de l'entreprise à supprimer</param>
		/// <returns>
		/// Retourne le nombre d'enregistrement à supprimer
		/// </returns>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
		{
			return DegustFamDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
		} 
		#endregion Methodes de purge
	}
}
