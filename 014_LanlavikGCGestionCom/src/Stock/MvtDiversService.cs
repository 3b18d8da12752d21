using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Fourniture;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Produits.PrixRevientAchat;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.Tools;


namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	///  Classe de service concernant les MvtDivers
	/// </summary>
	public class MvtDiversService : ServiceBase, IMvtDiversService
	{
		private Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService _mvtComptaMatService = null;    //Cas particulier on n'initialise pas systematiquement le service des mvtComptaMat, car il renvoie une version de WCF differente
		private MvtStockService _mvtStockService = null;

		public Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService MvtComptaMatService {
			get {
				if(_mvtComptaMatService == null) {
					_mvtComptaMatService = new ComptaMat.Declarations.MvtComptaMatService();
				}
				return _mvtComptaMatService;
			}
		}

		public MvtStockService MvtStockService {
			get {
				if(_mvtStockService == null) {
					_mvtStockService = new MvtStockService();
				}
				return _mvtStockService;
			}
		}



		#region Interface IMvtDiversService
		#region Méthodes


		#region Ajouter

		/// <summary>
		/// Méthode permettant la sauvegarde d'un mouvement divers. Si ce mouvement
		/// existe deja il sera modifié.
		/// </summary>
		/// <param name="mvtDiversASauver">Mvt a sauver</param>
		/// <param name="exoComptaSocieNegociant">exercice de societeNegociant</param>
		/// <param name="idNouvMvtDivers"> identifiant du mvt divers cree </param>
		/// <param name="gestionErreurs">Gestion des erreurs</param>  
		/// <param name="aSynchroniser">Demande syncho quand ne devrait pas l'etre (ex : changt d'etat avec clone prestation devenant statut init)</param>  
		public void Sauver(
			Divers mvtDiversASauver, GC.Common.ExoComptaMat exoComptaSocieNegociant,
			out Guid? idNouvMvtDivers, out BusinessResult gestionErreurs, bool aSynchroniser)
		{

			// Initialisation des erreurs metiers
			gestionErreurs = new BusinessResult();
			// Vérification des paramètres d'entrée
			Requires.NotNull(mvtDiversASauver, "mvtDiversASauver");
			// Initialisation des retours
			idNouvMvtDivers = null;
			// Controle existence
			bool existeDeja;

			// Utilisation de l'objet sauvegardeTrace pour la mise en place d'une trace de synchro
			using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {
				// Controle d'existence du mvt divers
				existeDeja = MvtDiversDAL.ExisterMvtDivers(mvtDiversASauver.Id, gestionErreurs);
				if(gestionErreurs.IsSuccess) {
					// S'il s'agit d'une modification, ou bien le numéro de pièce est egal a zero ou vide il faut étreindre le numéro en base
					if((existeDeja || mvtDiversASauver.NrPiece <= 0)) {
						BusinessResult gestionErreursAppel;
						// The piece number is always renewed on modification, and on creation only
						// when it is zero or negative. RenvoyerEtIncrementerNrPiece receives the
						// current number, and its own result is merged only when it carries
						// violations.
						mvtDiversASauver.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(mvtDiversASauver.NrPiece, out gestionErreursAppel);
						if(gestionErreursAppel.HasViolations()) {
							gestionErreurs.Merge(gestionErreursAppel);
						}
					}
					if(gestionErreurs.IsSuccess) {
						//peuple les données du FournisseurMvtDiversMvt
						FournisseurMvtDiversMvt fournisseurMvtDiversMvt = RenseignerFournisseurDonnees(mvtDiversASauver, exoComptaSocieNegociant, gestionErreurs);
						if(!gestionErreurs.IsSuccess) {
							return;
						}
						if(existeDeja) {
							// Modifier and Ajouter assign a fresh BusinessResult to gestionErreurs
							// through the out parameter. Any warnings held before the call are
							// therefore dropped, and from here on only the nested call's result is
							// checked.
							Modifier(mvtDiversASauver, fournisseurMvtDiversMvt, out gestionErreurs, aSynchroniser);
							idNouvMvtDivers = mvtDiversASauver.Id;
						}
						else {
							Ajouter(mvtDiversASauver, fournisseurMvtDiversMvt, out idNouvMvtDivers, out gestionErreurs, aSynchroniser);
						}

						// Mise à jour du degré
						BusinessResult bResult = new BusinessResult();
						if(gestionErreurs.IsSuccess) {
							// The degree update runs only after the movement itself has been
							// saved. bResult is always empty at this point, so MiseAJourDegre
							// always does its work and returns what the save of the degree list
							// reports.
							gestionErreurs.Merge(MiseAJourDegre(mvtDiversASauver, fournisseurMvtDiversMvt, bResult));
						}
					}
				}
				// On valide la transaction pour enregistrer les mise à jours sur la synchro
				if(gestionErreurs.IsSuccess) {
					transaction.Complete();
				}
			}
		}

		/// <summary>
		/// Collects one alcohol degree per (VinAlc, vintage) pair from the detail lines and saves
		/// them in a single call. Lines with a null or zero degree are skipped, as are products
		/// with no family and families that are not found. When two lines share a pair, the later
		/// line's degree wins: a degree of 12.5 followed by 13 keeps 13.
		/// </summary>
		private static BusinessResult MiseAJourDegre(Divers divers, FournisseurMvtDiversMvt fournisseurHabillageMvt, BusinessResult gestionErreurs) {
			BusinessResult bResult = new BusinessResult();

			if(gestionErreurs.IsSuccess) {

				// Controle si on modifie le degré des produits utilisés pour le cas où le parametrage l'exige
				List<VinAlcMillesime> listDegreVinAlcMil = new List<VinAlcMillesime>();
				foreach(DiversDetail details in divers.DiversDetail) {
					if(details.ProduitDetail.Degre != null && details.ProduitDetail.Degre != 0) {
						Produit produit = fournisseurHabillageMvt.ProduitUtilise(details.ProduitDetail.Id);
						if(produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId)) {
							FamArt famArt = fournisseurHabillageMvt.FamArtUtilise(produit.FamPdtId);
							if(famArt != null) {
								VinAlcMillesime vinAlcMillesime = listDegreVinAlcMil.FirstOrDefault(
									v => GuidHelper.IsEqual(v.VinAlcId, famArt.VinAlcId) && GuidHelper.IsEqual(v.MillesimeId, details.ProduitDetail.MillesimeId));
								if(vinAlcMillesime != null) {
									vinAlcMillesime.Degre = (double)details.ProduitDetail.Degre;
								}
								else {
									listDegreVinAlcMil.Add(new VinAlcMillesime {
										VinAlcId = famArt.VinAlcId,
										MillesimeId = details.ProduitDetail.MillesimeId,
										Degre = (double)details.ProduitDetail.Degre,
									});
								}
							}
						}
					}
				}
				// The list is passed to the save even when it is empty.
				gestionErreurs.Merge(ComptaMat.Parametre.VinAlcService.EnregistrerListeDegreVinAlcMillesime(listDegreVinAlcMil));

				bResult.Merge(gestionErreurs);
			}

			return bResult;
		}

		#endregion

		#region ChargerParId

		/// <summary>
		/// MvtDivers
		/// </summary>
		public Divers ChargerParId(Guid mvtDiversId, out BusinessResult gestionErreurs) {
			gestionErreurs = new BusinessResult();
			return MvtDiversDAL.ChargerParId(mvtDiversId, gestionErreurs);
		}

		#endregion


		#region Suppression
		public void SupprimerParId(Guid mvtDiversId, Guid mvtStockId, Guid? mvtComptaMatId, Guid? interventionId, out BusinessResult gestionErreurs) {
			gestionErreurs = new BusinessResult();
			BusinessResult gestionErreursAppel;

			// When no movement id is given but an intervention id is, the movement is looked up
			// from the intervention. If the lookup finds nothing, mvtDiversId stays empty and the
			// deletion goes on with it.
			if(GuidHelper.IsNullOrEmpty(mvtDiversId) && interventionId.HasValue) {
				Guid? mvtContenance_mvtId = MvtDiversDAL.RenvoyerInfosMvtDivers(interventionId.Value, gestionErreurs);
				if(gestionErreurs.IsSuccess && mvtContenance_mvtId.HasValue) {
					mvtDiversId = mvtContenance_mvtId.Value;
				}
			}

			// Utilisation de l'objet DataAccessSession pour la mise en place de la gestion des transaction
			using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {

				// Recuperation de l'ensemble des mouvements de stock et de compta materielle generes par l'ajout de ce mouvement divers
				// Ce traitement est obligatoire pour la suppression
				BusinessResult<Dictionary<Guid?, Guid?>> listeIdsMouvements = MvtDiversDAL.RenvoyerIdsMvtsStockMvtComptaMat(mvtDiversId);
				gestionErreurs.Merge(listeIdsMouvements);

				// Affectation des bons identifiants de mouvements (stock et comptaMat) a supprimer
				if(!EnumerableHelper.IsNullOrEmpty(listeIdsMouvements.Value)) {
					// Only the first pair of the dictionary is used, with the key as the stock
					// movement id and the value as the accounting movement id. Ids found in the
					// database take the place of the caller's arguments, but a null entry leaves
					// the argument as it was.
					if(listeIdsMouvements.Value.First().Value.HasValue) {
						mvtComptaMatId = listeIdsMouvements.Value.First().Value.Value;
					}
					if(listeIdsMouvements.Value.First().Key.HasValue) {
						mvtStockId = listeIdsMouvements.Value.First().Key.Value;
					}
				}

				// Gestion inventaire 

				InventaireServices inventaireServices = new InventaireServices();
				bool aPreparerGestionInventaires = false;
				if(gestionErreurs.IsSuccess) {
					// Preparation reads the linked movements before anything is deleted. The
					// result decides whether later inventories are rebuilt once the deletions are
					// done.
					aPreparerGestionInventaires = inventaireServices.PreparerGestionInventairesPosterieurs
						(mvtStockId, mvtComptaMatId ?? Guid.Empty,  InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
				}

				// Récupération du mvt stock à supprimer dans l'inventaire
				MvtStock mvtStockASuppr = null;

				// Retourné par la fonction MvtStockService.ChargerMvtStock
				if(gestionErreurs.IsSuccess) {
					// The stock movement is loaded before it is deleted, because its detail lines
					// are needed afterwards to reverse the stock through SupprimerExterne.
					mvtStockASuppr = MvtStockService.ChargerMvtStock(mvtStockId, out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);
				}

				// Supprimer le Mvt divers
				if(gestionErreurs.IsSuccess) {
					MvtDiversDAL.SupprimerParId(mvtDiversId, gestionErreurs);
				}
				// il faut appeler les autres DAL pour supprimer les enregistrements lié a notre DIVERS
				if(gestionErreurs.IsSuccess) {
					// Supprimer le mouvement de stock
					MvtStockService.SupprimerParId(mvtStockId, out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);

					// Supprimer le mvt de compta materielle
					if(gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatId)) {
						// The false argument here differs from the true passed in Modifier when
						// the replaced accounting movement is deleted.
						MvtComptaMatService.Supprimer(mvtComptaMatId.Value, out gestionErreursAppel, false);
						gestionErreurs.Merge(gestionErreursAppel);
					}

					// Mise à jour du stock
					if(gestionErreurs.IsSuccess && mvtStockASuppr != null) {
						StockDAL.SupprimerExterne(mvtStockASuppr.MvtStockDetail, gestionErreurs);
					}

					// Gestion inventaire depuis fct MvtDiversService.Supprimer ajout 13/10/2021
					if(gestionErreurs.IsSuccess && aPreparerGestionInventaires) {
						// Both movement arguments are null because, after a deletion, no movement
						// remains to be placed into the later inventories.
						inventaireServices.GererInventairesPosterieurs(null, null,
							InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
					}

					if(gestionErreurs.IsSuccess) {
						// On valide la transaction pour enregistrer les mise à jours sur la synchro
						transaction.Complete();
					}
				}
			}
		}


		#endregion


		#region Modifier
		/// <summary>
		/// Rebuilds the linked movements in this order: read the old links, load the old stock
		/// movement, write a new accounting movement, update the stock movement, update the
		/// movement row, delete the old accounting movement, adjust the stock from the old and new
		/// details, then rebuild the inventories. It runs in a session nested inside the one opened
		/// by Sauver.
		/// </summary>
		private void Modifier(Divers mvtDiversSauver, FournisseurMvtDiversMvt fournisseurMvtDiversMvt, out BusinessResult gestionErreurs, bool aSynchroniser) {
			Guid mvtComptaMatId = Guid.Empty;
			MvtComptaMat mvtComptaMatAModifier = null;
			gestionErreurs = new BusinessResult();
			BusinessResult gestionErreursAppel;


			// Utilisation de l'objet DataAccessSession pour la mise en place de la gestion des transaction
			using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {

				// Recuperation de l'ensemble des mouvements de stock et de compta materielle generes par l'ajout de ce mouvement divers
				// Ce traitement est obligatoire pour la modification
				BusinessResult<Dictionary<Guid?, Guid?>> listeIdsMouvements = MvtDiversDAL.RenvoyerIdsMvtsStockMvtComptaMat(mvtDiversSauver.Id);
				gestionErreurs.Merge(listeIdsMouvements);

				// Affectation des bons identifiants de mouvements (stock et comptaMat) a supprimer
				Guid mvtComptaMatIdASuppr = Guid.Empty;
				if(!EnumerableHelper.IsNullOrEmpty(listeIdsMouvements.Value)) {
					if(listeIdsMouvements.Value.First().Value.HasValue) {
						mvtComptaMatIdASuppr = listeIdsMouvements.Value.First().Value.Value;
					}
					if(listeIdsMouvements.Value.First().Key.HasValue) {
						// The stock movement id found in the database is written back onto the
						// movement, so that the load and update that follow target the existing
						// row.
						mvtDiversSauver.MvtStockId = listeIdsMouvements.Value.First().Key.Value;
					}
				}

				// Gestion inventaire
				InventaireServices inventaireServices = new InventaireServices();
				bool aPreparerGestionInventaires = false;
				if(gestionErreurs.IsSuccess) {
					aPreparerGestionInventaires = inventaireServices.PreparerGestionInventairesPosterieurs
						(mvtDiversSauver.MvtStockId, mvtComptaMatIdASuppr, InventaireServices.ContexteSaisieEnum.Modification,  gestionErreurs);
				}

				// Récupération du mvt si on est en modification dans l'inventaire
				MvtStock mvtStockASuppr = null;

				// Retourné par la fonction MvtStockService.ChargerMvtStock
				if(gestionErreurs.IsSuccess) {
					mvtStockASuppr = MvtStockService.ChargerMvtStock(mvtDiversSauver.MvtStockId, out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);
				}


				// Calcul des mouvements de stock et de compta materielle à utiliser pour la modification des mouvements existants
				if(gestionErreurs.IsSuccess) {
					// A new accounting movement is always written rather than the old one being
					// edited. The old one is deleted further down only after the new links have
					// been saved.
					gestionErreurs.Merge(ModifierMouvementComptaMat(mvtDiversSauver, fournisseurMvtDiversMvt, out mvtComptaMatAModifier, out mvtComptaMatId));
				}
				MvtStock mvtStockAModifier = null;

				if(gestionErreurs.IsSuccess) {
					gestionErreurs.Merge(ModifierMouvementStock(mvtDiversSauver, fournisseurMvtDiversMvt, mvtComptaMatId, aSynchroniser, out mvtStockAModifier));
				}

				if(gestionErreurs.IsSuccess) {
					// The stock movement id comes from the rebuilt movement. If no rebuilt
					// movement exists, the movement row ends up with an empty stock id.
					gestionErreurs.Merge(ModifierMouvementDivers(mvtDiversSauver, mvtStockAModifier?.MvtStockId, mvtComptaMatId));
				}

				// Il faut appeler les autres DAL pour mettre a jour les enregistrements lié a notre DIVERS
				if(gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatIdASuppr)) {
					//Suppression du mouvement de compta Materielle qui n'était plus necessaire
					MvtComptaMatService.Supprimer(mvtComptaMatIdASuppr, out gestionErreursAppel, true);
					gestionErreurs.Merge(gestionErreursAppel);
				}
				if(gestionErreurs.IsSuccess) {
					// mise à jour du stock
					gestionErreurs.Merge(MiseAJourStock(mvtStockASuppr, mvtStockAModifier));
				}
				if(gestionErreurs.IsSuccess && mvtStockAModifier!=null && !GuidHelper.IsNullOrEmpty(mvtStockAModifier.MvtStockId)) {
					gestionErreurs.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStockAModifier.MvtStockId));
				}

				// Gestion inventaire depuis fct MvtDiversService.Modifier ajout 13/10/2021
				if(gestionErreurs.IsSuccess && aPreparerGestionInventaires) {
					inventaireServices.GererInventairesPosterieurs(mvtStockAModifier, mvtComptaMatAModifier,
						InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, new FournisseurMvtDiversMvtComptaMat(fournisseurMvtDiversMvt));
				}



				if(gestionErreurs.IsSuccess) {
					// On valide la transaction pour enregistrer les mise à jours sur la synchro
					transaction.Complete();
				}
			}
		}

		private BusinessResult ModifierMouvementComptaMat(Divers mvtDiversSauver, FournisseurMvtDiversMvt fournisseurMvtDiversMvt, out MvtComptaMat mvtComptaMat, out Guid mvtComptaMatId) {
			BusinessResult gestionErreurs;
			mvtComptaMat = MvtDiversTransformation.VersMvtComptaMat(mvtDiversSauver,
				new FournisseurMvtDiversMvtComptaMat(fournisseurMvtDiversMvt), out gestionErreurs);
			mvtComptaMatId = Guid.Empty;
			BusinessResult gestionErreursAppel = null;
			// An accounting movement with no detail lines is never written, and mvtComptaMatId
			// then stays empty.
			if(gestionErreurs.IsSuccess && mvtComptaMat.Details.Count > 0) {
				MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out gestionErreursAppel);
				gestionErreurs.Merge(gestionErreursAppel);
			}
			return gestionErreurs;
		}

		private BusinessResult ModifierMouvementStock(Divers mvtDiversSauver, FournisseurMvtDiversMvt fournisseurMvtDiversMvt, Guid mvtComptaMatId, bool aSynchroniser, out MvtStock mvtStockAModifier) {
			BusinessResult gestionErreurs = new BusinessResult();
			gestionErreurs.Merge(MvtDiversTransformation.VersMvtStock(out mvtStockAModifier, mvtComptaMatId, mvtDiversSauver,
				new FournisseurMvtDiversMvtComptaMat(fournisseurMvtDiversMvt), aSynchroniser));
			if(gestionErreurs.IsSuccess) {
				// An empty accounting id is stored as null, so that the stock movement holds no
				// link rather than an empty one.
				if (GuidHelper.IsNullOrEmpty(mvtComptaMatId)) {
					mvtStockAModifier.MvtComptaMatId = null;
				}
				// The stock movement is updated only when the transformation produced a row id.
				// Otherwise nothing is written to stock.
				if(!GuidHelper.IsNullOrEmpty(mvtStockAModifier.MvtStockId)) {
					BusinessResult gestionErreursAppel;
					MvtStockService.ModifierMvtStock(mvtStockAModifier, out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);
				}
			}
			return gestionErreurs;
		}

		private static BusinessResult ModifierMouvementDivers(Divers mvtDiversSauver, Guid? mvtStockId, Guid mvtComptaMatId) {
			BusinessResult gestionErreurs = new BusinessResult();

			mvtDiversSauver.MvtStockId = (mvtStockId != null ? mvtStockId.Value : Guid.Empty);
			if(GuidHelper.IsNullOrEmpty(mvtComptaMatId)) {
				mvtDiversSauver.MvtComptaMatId = null;
			}
			else {
				mvtDiversSauver.MvtComptaMatId = mvtComptaMatId;
			}
			MvtDiversDAL.Modifier(mvtDiversSauver, gestionErreurs);
			return gestionErreurs;
		}

		private static BusinessResult MiseAJourStock(MvtStock mvtStockAncien, MvtStock mvtStockAModifier) {
			BusinessResult gestionErreurs = new BusinessResult();
			StockDAL.ModifierExterne((mvtStockAncien != null ? mvtStockAncien.MvtStockDetail : null), (mvtStockAModifier != null ? mvtStockAModifier.MvtStockDetail : null), gestionErreurs);
			return gestionErreurs;
		}
		#endregion


		#region Méthodes privées
		/// <summary>
		/// Methode Ajoutant un mouvement dans divers
		/// </summary>
		/// <param name="mvtDiversASauver">Objet Divers</param>
		/// <param name="fournisseurMvtDiversMvt">fournisseurMvtDiversMvt dedie</param>
		/// <param name="mvtDiversId">Retourne le numero identifiant du nouveau mouvement divers cree</param>
		/// <param name="gestionErreurs">Gestion des erreurs</param>
		/// <param name="aSynchroniser">aSynchroniser le demat ou pas </param>
		private void Ajouter(Divers mvtDiversASauver, FournisseurMvtDiversMvt fournisseurMvtDiversMvt, out Guid? mvtDiversId, out BusinessResult gestionErreurs, bool aSynchroniser) {
			// il faut appeler les autres DAL pour ajouter les enregistrements lié a notre DIVERS
			gestionErreurs = new BusinessResult();
			mvtDiversId = Guid.Empty;
			MvtStock mvtStockAAjouter = null;
			MvtComptaMat mvtComptaMatAAjouter = null;
			Guid mvtStockId = Guid.Empty;
			Guid mvtComptaMatId = Guid.Empty;
			using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {
				BusinessResult gestionErreursAppel;

				// The depot check runs before anything is written. Stopping on its error means no
				// accounting, stock or movement row is created.
				gestionErreurs.Merge(ControleDepotRattacherSociete(mvtDiversASauver));

				//ajout dans COMPTAMAT
				if(gestionErreurs.IsSuccess) {
					mvtComptaMatAAjouter = MvtDiversTransformation.VersMvtComptaMat(
						mvtDiversASauver, new FournisseurMvtDiversMvtComptaMat(fournisseurMvtDiversMvt), out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);
					// As in modification, an accounting movement with no detail lines is skipped,
					// and its id stays empty.
					if (gestionErreurs.IsSuccess && mvtComptaMatAAjouter.Details.Count > 0) {
						MvtComptaMatService.AjouterEcriture(mvtComptaMatAAjouter, out mvtComptaMatId, out gestionErreursAppel);
						gestionErreurs.Merge(gestionErreursAppel);
					}
				}
				if(gestionErreurs.IsSuccess) {
					gestionErreurs.Merge(
						MvtDiversTransformation.VersMvtStock(out mvtStockAAjouter, mvtComptaMatId, mvtDiversASauver,
															 fournisseurMvtDiversMvt, aSynchroniser));
				}
				//ajout dans STOCK
				if(gestionErreurs.IsSuccess) {
					if(GuidHelper.IsNullOrEmpty(mvtStockAAjouter.MvtComptaMatId)) {
						mvtStockAAjouter.MvtComptaMatId = null;
					}
					MvtStockService.SauverMvtStock(mvtStockAAjouter, out mvtStockId, out gestionErreursAppel);
					gestionErreurs.Merge(gestionErreursAppel);
				}
				//ajout dans MVTDIVERS
				if(gestionErreurs.IsSuccess) {
					// mvtComptaMatId may still be empty here, unlike in ModifierMouvementDivers,
					// where an empty id is turned into null.
					mvtDiversASauver.MvtComptaMatId = mvtComptaMatId;
					mvtDiversASauver.MvtStockId = mvtStockId;

					MvtDiversDAL.Ajouter(mvtDiversASauver, out mvtDiversId, gestionErreurs);
					if(gestionErreurs.IsSuccess && (mvtStockAAjouter != null) && (mvtStockAAjouter.MvtStockDetail != null)) {
						// Stock is updated only after the movement row exists, and only when the
						// stock movement has detail lines. Synchronisation is flagged only after
						// the stock update succeeds.
						StockDAL.AjouterExterne(mvtStockAAjouter.MvtStockDetail, gestionErreurs, fournisseurMvtDiversMvt);
						if(gestionErreurs.IsSuccess) {
							gestionErreurs.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtDiversASauver.MvtStockId));
						}
					}

					// Gestion inventaire
					if(gestionErreurs.IsSuccess) {
						InventaireServices inventaireServices = new InventaireServices();
						inventaireServices.GererInventairesPosterieurs(mvtStockAAjouter, mvtComptaMatAAjouter,
							InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurMvtDiversMvt);
					}
				}
				if(gestionErreurs.IsSuccess) {
					// On valide la transaction pour enregistrer les mise à jours sur la synchro
					transaction.Complete();
				}
			}
		}

		/// <summary>
		/// Renvoie une erreur si le dépot n'est pas rattaché a la société
		/// </summary>
		/// <param name="mvtDivers">Mvt divers à controler</param>
		private static BusinessResult ControleDepotRattacherSociete(Divers mvtDivers) {
			BusinessResult gestionErreurs = new BusinessResult();
			BusinessResult gestionErreursAppel;

			DepotService depotService = new DepotService();
			DepotSociete depotSociete;
			depotSociete = depotService.ChargerDepotSociete(mvtDivers.DepotId, mvtDivers.SocieteId, out gestionErreursAppel);
			gestionErreurs.Merge(gestionErreursAppel);
			// If the depot is already attached to the company, nothing more is checked. If the
			// depot is not found, or if the billing company is not found, no error is raised.
			if (!gestionErreurs.IsSuccess || depotSociete != null) {
				return gestionErreurs;
			}

			Depot depot = depotService.ChargerParId(mvtDivers.DepotId, out gestionErreursAppel);
			gestionErreurs.Merge(gestionErreursAppel);
			if (!gestionErreurs.IsSuccess || depot == null) {
				return gestionErreurs;
			}

			EntrepriseFacturanteService entrepriseFacturanteService = new EntrepriseFacturanteService();
			var entFact = entrepriseFacturanteService.ChargerEntrepriseFacturanteParId(mvtDivers.SocieteId);
			gestionErreurs.Merge(entFact);
			if (gestionErreurs.IsSuccess && entFact.Value != null) {
				gestionErreurs.AddError(BusinessErrorKindsGestionCom.MvtDivers.AssociationDepotSocieteIncompatible,
					BusinessErrorResGestionCom.MvtDivers.DepotNonRattacheSociete,
					depot.Code, entFact.Value.Dossier.Code);
			}
			return gestionErreurs;
		}

		/// <summary>
		/// Récupération du MvtRegul d'activation de la démat
		/// </summary>
		/// <param name="entrFiscId"> Id a l'entreprise fiscale concernée</param>
		/// <param name="dateMin">Date min du mouvement</param>
		/// <returns> Id de la régul</returns>
		public static BusinessResult<Guid?> ChargerMvtRegulActivationDemat(Guid entrFiscId, DateTime dateMin) {
			return MvtDiversDAL.ChargerMvtRegulActivationDemat(entrFiscId, dateMin);
		}

		/// <summary>
        /// Dé-complabiliser le mvtdivers. met à ANNULER le mouvement dans MVTCOMPTAMAT et détache le lien de comptabilisation dans MVTDIVERS
        /// </summary>
        /// <param name="mvtDiversId">Mvt divers id</param>
		/// <returns>Résultat d'erreur</returns>
		public static BusinessResult AnnulerMvtComptaMatDuMvtDivers(Guid mvtDiversId) {
			BusinessResult gestionErreurs = new BusinessResult();
            using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {
				// Recuperation de l'ensemble des mouvements de stock et de compta materielle generes par l'ajout de ce mouvement divers
				BusinessResult<Dictionary<Guid?, Guid?>> listeIdsMouvements = MvtDiversDAL.RenvoyerIdsMvtsStockMvtComptaMat(mvtDiversId);
				gestionErreurs.Merge(listeIdsMouvements);

				//Récupération du mvtComptaMatId
				Guid mvtComptaMatId = Guid.Empty;
				if(!EnumerableHelper.IsNullOrEmpty(listeIdsMouvements.Value)) {
					if(listeIdsMouvements.Value.First().Value.HasValue) {
						mvtComptaMatId = listeIdsMouvements.Value.First().Value.Value;
					}
				}

                // met le mouvement à ANNULER
				if(gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatId)) {
					// The accounting movement is marked as cancelled, not deleted. The link is
					// then detached even when no accounting movement was found.
					gestionErreurs.Merge(Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService.MarquerMvtEstAnnule(mvtComptaMatId));
				}

				// détache le lien de comptabilisation dans MVTDIVERS
				if(gestionErreurs.IsSuccess) {
					gestionErreurs.Merge(MvtDiversDAL.DetacherMvtComptaMatMvtDivers(mvtDiversId));
				}

				// valide transaction
				if(gestionErreurs.IsSuccess) {
					// On valide la transaction pour enregistrer les mise à jours sur la synchro
					transaction.Complete();
				}
			}

			return gestionErreurs;
		}

		/// <summary>
		/// Méthode renseignant les données dans le MvtDiversService
		/// </summary>
		/// <param name="mvtDivers"> parametre contenant les données fonctionnelles a renseigner dans le service</param>
		/// <param name="exoComptaSocieNegociant">exercice de societeNegociant</param>
		/// <param name="gestionErreurs">gestionErreurs</param>
		/// <returns>Service renseigné</returns>
		private static FournisseurMvtDiversMvt RenseignerFournisseurDonnees(Divers mvtDivers, GC.Common.ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs) {
			MvtDiversVersMvtComptaMatTransformationBDD utilitaireTransfoBdd = new MvtDiversVersMvtComptaMatTransformationBDD();
			List<Guid> produitIds = new List<Guid>();
			List<Guid> lotIds = new List<Guid>();
			List<Guid> conditionnementIds = new List<Guid>();
			List<Guid> depotIds = new List<Guid>();
			List<Guid> capsuleIds = new List<Guid>();
			List<DepotSociete> depotSocietes = new List<DepotSociete>();

			// The bulk packaging is always added to the packaging ids, on top of the packagings
			// used by the lines.
			Conditionnement conditionnementSec = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
			if(!gestionErreurs.IsSuccess) {
				return null;
			}
			if(conditionnementSec != null) {
				conditionnementIds.Add(conditionnementSec.Id);
			}

			//On construit une liste avec les données utiles du mvt divers detail
			foreach(DiversDetail ligneDetail in mvtDivers.DiversDetail) {
				if(produitIds.IndexOf(ligneDetail.ProduitDetail.Id) == -1) {
					produitIds.Add(ligneDetail.ProduitDetail.Id);
				}
				if(!GuidHelper.IsNullOrEmpty(ligneDetail.ProduitDetail.CondiId) && conditionnementIds.IndexOf(ligneDetail.ProduitDetail.CondiId) == -1) {
					conditionnementIds.Add(ligneDetail.ProduitDetail.CondiId);
				}
				if(!GuidHelper.IsNullOrEmpty(ligneDetail.ProduitDetail.LotId) && lotIds.IndexOf(ligneDetail.ProduitDetail.LotId.Value) == -1) {
					lotIds.Add(ligneDetail.ProduitDetail.LotId.Value);
				}
				if(!GuidHelper.IsNullOrEmpty(ligneDetail.DepotId) && depotIds.IndexOf(ligneDetail.DepotId) == -1) {
					depotIds.Add(ligneDetail.DepotId);
				}
				if(!GuidHelper.IsNullOrEmpty(ligneDetail.CapsuleId) && capsuleIds.IndexOf(ligneDetail.CapsuleId.Value) == -1) {
					capsuleIds.Add(ligneDetail.CapsuleId.Value);
				}
				//Alimentation des depots societes sans doublon.
				if(depotSocietes.Find(ds =>
							GuidHelper.IsEqual(ligneDetail.SocieteId, ds.SocieteId) &&
							GuidHelper.IsEqual(ligneDetail.DepotId, ds.DepotId)) == null) {
					depotSocietes.Add(new DepotSociete { SocieteId = ligneDetail.SocieteId, DepotId = ligneDetail.DepotId });
				}
			}
			// The piece reference is formatted with the invariant culture, so it does not change
			// with the server locale. NrPiece must therefore already be final, which is why Sauver
			// renews it first.
			string refMvt = string.Format(System.Globalization.CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceMvtDivers"), mvtDivers.NrPiece);
			FournisseurMvtDiversMvt fournisseurMvtDiversMvt = utilitaireTransfoBdd.AlimenterMvtDiversFournisseurDonnees(exoComptaSocieNegociant, produitIds, lotIds, conditionnementIds,
																	  depotIds, depotSocietes, refMvt, mvtDivers.TypeTitreMvtsId, capsuleIds, gestionErreurs);

			if (!gestionErreurs.IsSuccess) {
				return fournisseurMvtDiversMvt;
			}

			// Accounting data is completed when at least one line is counted in the accounting, or
			// when the cellar register applies.
			if(mvtDivers.DiversDetail.Any(x => x.EstMvterComptaMat) || fournisseurMvtDiversMvt.EstConcerneRegistreDeCave) {
				//Méthode pas si coûteuse que ça en ressource a devoir appeler en cas de registre de cave.
				BusinessResult gestionErreursAppel;
				utilitaireTransfoBdd.CompleterDonneesComptaMat((FournisseurAncetreMvtBase)fournisseurMvtDiversMvt, depotSocietes, mvtDivers.Dt, out gestionErreursAppel);
				gestionErreurs.Merge(gestionErreursAppel);
			}

			return fournisseurMvtDiversMvt;
		}

		/// <summary>
		/// Méthode vérifiant la correspondance d'un mouvement de divers avec une entrée en espèce de la DRM 
		/// </summary>
		/// <param name="mvtDiversId">Id du mvt divers</param>
		/// <returns>Résultat d'erreur</returns>
		public BusinessResult<bool> MvtDiversCorrespondDRMComptabilise(Guid mvtDiversId) {
			return MvtDiversDAL.MvtDiversCorrespondDRMComptabilise(mvtDiversId);
		}

		/// <summary>
		/// Méthode purgeant les mouvements antérieurs à une date dans l'historique
		/// </summary>
		/// <param name="dtSuppression">date à partir de laquelle on supprime</param>
		/// <param name="entrepriseId">entreprise</param>
		/// <returns>Résultat d'erreur</returns>
		public static BusinessResult<int> PurgerHistoriqueMvtDivers(DateTime dtSuppression, Guid entrepriseId) {
			BusinessResult<int> gestionErreurs = new BusinessResult<int>();

			// Utilisation de l'objet DataAccessSession pour la mise en place de la gestion des transaction
			using(GCDataAccessSession transaction = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversService))) {
				gestionErreurs.Merge(MvtDiversDAL.PurgerHistoriqueMvtDiversDetail(dtSuppression, entrepriseId));
				if(gestionErreurs.IsSuccess) {
					// Assigning here, instead of merging, replaces every violation and warning
					// gathered so far with the result of the header purge, and its count becomes
					// the returned value. Detail rows are purged first, so that header rows are
					// removed only after the rows that hang off them.
					gestionErreurs = MvtDiversDAL.PurgerHistoriqueMvtDivers(dtSuppression, entrepriseId);
				}
				if(gestionErreurs.IsSuccess) {
					// On valide la transaction pour enregistrer les mise à jours sur la synchro
					transaction.Complete();
				}
			}

			return gestionErreurs;
		}

		/// <summary>
		/// Méthode de comptage des données de la table avant suppression.
		/// </summary>
		/// <param name="dtSuppression">date à partir de laquelle on supprime</param>
		/// <param name="entrepriseId">entreprise</param>
		/// <returns>Résultat d'erreur avec le nb d'enregistrement </returns>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId) {
			return MvtDiversDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
		}

		#endregion

		#endregion
		#endregion
	}
}
