using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Classe de service de la gestion des déclarations de repli.
	/// </summary>
	public class DeclassementRepliService : Lanlavik.ServiceModel.ServiceBase, IDeclassementRepliService
	{
		/// <summary>
		/// Created on first access and reused for the life of this service instance; the getter has
		/// no locking, so the instance is not meant to be shared across threads.
		/// </summary>
		private MvtComptaMatService _mvtComptaMatService;
		/// <summary>
		/// Gets the _mvt compta mat service.
		/// </summary>
		/// <value>The _mvt compta mat service.</value>
		public MvtComptaMatService MvtComptaMatService
		{
			get
			{
				if (this._mvtComptaMatService == null)
				{
					this._mvtComptaMatService = new MvtComptaMatService();
				}
				return this._mvtComptaMatService;
			}
		}

		private ParamStockService _paramStockService;
		/// <summary>
		/// Gets the _param stock service.
		/// </summary>
		/// <value>The _param stock service.</value>
		public ParamStockService ParamStockService
		{
			get
			{
				if (this._paramStockService == null)
				{
					this._paramStockService = new ParamStockService();
				}
				return this._paramStockService;
			}
		}

		private MvtStockService _mvtStockService;
		/// <summary>
		/// Gets the mvt stock service.
		/// </summary>
		/// <value>The mvt stock service.</value>
		public MvtStockService MvtStockService
		{
			get
			{
				if (this._mvtStockService == null)
				{
					this._mvtStockService = new MvtStockService();
				}
				return this._mvtStockService;
			}
		}

		#region Methodes publiques

		/// <summary>
		/// Methode métier Ajouter.
		/// </summary>
		/// <param name="declassementRepli">declassement repli à ajouter</param>
		/// <param name="vinAlcEntrantId">id du vin ALC de l'entrant (si produit concernés)</param>
		/// <param name="vinAlcSortantId">id du vin ALC du sortant (si produit concernés)</param>
		/// <param name="exoComptaSocieNegociant"> Exercice compta société negociant </param>
		/// <param name="estProduitDeriveEnEntree"> vrai si le produit en entrée est un produit dérivé (typeAppli = DAC, DAF ou CleanEtiqueting) </param>
		/// <param name="detailEntrantId">id de la ligne de l'entrant créée (si OK sinon empty)</param>
		/// <param name="detailSortantId">id de la ligne de du sortant créée (si OK sinon empty)</param>
		/// <param name="mvtStockId">id du Mvt de Stock créé (si OK sinon empty)</param>
		/// <param name="nrPiece">>renvoie le nr pièce utilisé lors de l'ajout du MvtStock (utiliser pour compta mat)</param>
		/// <param name="gestionErreurs">gestion des erreurs</param>
		public void Ajouter(DeclassementRepli declassementRepli, Guid vinAlcEntrantId,
			Guid vinAlcSortantId, ExoComptaMat exoComptaSocieNegociant, bool estProduitDeriveEnEntree,
			out Guid detailEntrantId, out Guid detailSortantId, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs)
		{
			/**** Idientifiant de la pièce ****/
			Guid mvtComptaMatId = Guid.Empty;

			/**** Contenu du fournisseur de données ****/
			FournisseurDeclaRepliMvtComptaMat fournisseurDonnees = null;
			/**** Déclaration du mouvement de compta matière ****/
			MvtComptaMat mvtComptaMat = null;

			// Every out parameter is set before any check, so a caller that gets a failed result
			// still reads Empty ids and a zero piece number.
			gestionErreurs = new BusinessResult();
			detailEntrantId = Guid.Empty;
			detailSortantId = Guid.Empty;
			mvtStockId = Guid.Empty;
			nrPiece = 0;

			#region Controle des conditionnements

			BusinessResult busRes;

			//Contrôle si compatibilé entre catégorie des VinAlcs sélectionnées pour produits imposables
			if (!estProduitDeriveEnEntree && !GuidHelper.IsNullOrEmpty(vinAlcEntrantId) && !GuidHelper.IsNullOrEmpty(vinAlcSortantId))
			{
				VinAlc vinAlcSortant = new VinAlc();
				BusinessResult busResVinAlc = new BusinessResult();
				// Renvoyer le vinAlc choisi pour l'entree
				VinAlc vinAlcEntrant = VinAlcDAL.ChargerVinAlcParId(vinAlcEntrantId, VinAlcChargementEnum.Simple, busResVinAlc);
				// The same result object is reused for both loads; this works because Merge is
				// called after each load, before the result is reused.
				gestionErreurs.Merge(busResVinAlc);	
				
				if (gestionErreurs.IsSuccess)
				{
					// Renvoyer le vinAlc choisi pour le sortie
					vinAlcSortant = VinAlcDAL.ChargerVinAlcParId(vinAlcSortantId, VinAlcChargementEnum.Simple, busResVinAlc);
					gestionErreurs.Merge(busResVinAlc);	
				}
				
				if (gestionErreurs.IsSuccess)
				{
					BusinessResult busRes2 = new BusinessResult();

					// Contrôle la catégorie des conditionnements
					DeclassementRepliRules.ControlerCompatibiliteCategoriePdtImp(declassementRepli, vinAlcEntrant, vinAlcSortant, busRes2);

					gestionErreurs.Merge(busRes2);
				}
			}
			#endregion Controle des conditionnements

			// Every write below runs in this one session, and Complete is called only when all
			// steps have succeeded. If any step fails, no part of the declaration should be kept.
			using (Lanlavik.GC.Common.GCDataAccessSession session = new Lanlavik.GC.Common.GCDataAccessSession(gestionErreurs, typeof(DeclassementRepliService)))
			{
				if (gestionErreurs.IsSuccess)
				{
					// The piece number is taken and incremented inside the session. It must be set
					// on the declaration before RenseignerFournisseurDonnees, which formats it
					// into the piece reference.
					nrPiece = this.ParamStockService.RenvoyerEtIncrementerNrPiece(declassementRepli.NrPiece, out busRes);
					declassementRepli.NrPiece = nrPiece;
					gestionErreurs.Merge(busRes);
				}

				if (gestionErreurs.IsSuccess)
				{
					fournisseurDonnees = RenseignerFournisseurDonnees(declassementRepli, exoComptaSocieNegociant, gestionErreurs);
				}

				if (gestionErreurs.IsSuccess)
				{
					// Faire la transformation vers mvtComptaMat et contrôler ses propriétés
					BusinessResult busRes3;
					mvtComptaMat = DeclassementRepliTransformation.VersMvtComptaMat(declassementRepli, fournisseurDonnees, out busRes3);
					gestionErreurs.Merge(busRes3);

					if (gestionErreurs.IsSuccess)
					{
						// Ajouter les détails de la compta matière
						BusinessResult busResEcriture = null;
						// mvtComptaMatId stays Empty until this call fills it. The stock movement
						// built next carries this id, so the order of these two steps cannot be
						// swapped.
						MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out busResEcriture);
						gestionErreurs.Merge(busResEcriture);
					}
				}

				MvtStock mvtStock = null;
				if (gestionErreurs.IsSuccess)
				{
					// Construire mvtStock
					BusinessResult busRes4;
					DeclassementRepliTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, declassementRepli, fournisseurDonnees, out busRes4);
					gestionErreurs.Merge(busRes4);

					if (gestionErreurs.IsSuccess)
					{
						// Ajouter le Mvt de Stock
						this.MvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out busRes);
						gestionErreurs.Merge(busRes);
					}
				}

				if (gestionErreurs.IsSuccess)
				{
					// Ajouter la déclaration de repli
					declassementRepli.MvtComptaMatId = mvtComptaMatId;
					declassementRepli.MvtStockId = mvtStockId;

					DeclassementRepliDAL.Ajouter(declassementRepli, out detailEntrantId, out detailSortantId, gestionErreurs);

					// Traiter les suppression + ajout + modification de mon mvtStociDetail avec la solution externe
					if (gestionErreurs.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
					{
						// Lot tracking is updated from the stock detail just saved; this is
						// skipped when no stock detail was built.
						StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurDonnees);
					}
				}

				if (gestionErreurs.IsSuccess)
				{
					InventaireServices inventaireService = new InventaireServices();

					// Later inventories are adjusted last, after both the stock and accounting
					// movements have been written.
					inventaireService.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurDonnees);
				}

				if (gestionErreurs.IsSuccess)
				{
					session.Complete();		
				}
			}
		}

		/// <summary>
		/// Méthode métier ChargerParId.
		/// </summary>
		/// <param name="declassementRepliId">.</param>
		/// <param name="gestionErreur">gestion des erreurs.</param>
		/// <returns>DeclassementRepli.</returns>
		public DeclassementRepli ChargerParId(Guid declassementRepliId, out BusinessResult gestionErreur)
		{
			gestionErreur = new BusinessResult();

			DeclassementRepli resultat = DeclassementRepliDAL.ChargerParId(declassementRepliId, gestionErreur);
			return resultat;
		}

		/// <summary>
		/// Methode métier Supprimer.
		/// </summary>
		/// <param name="declassementRepliId">Identifiant de la déclaration de repli.</param>
		/// <param name="declassementRepliEntrantDetailId">Identifiant du détail de l'entrant de la déclaration de repli.</param>
		/// <param name="declassementRepliSortantDetailId">Identifiant du détail du sortant de la déclaration de repli.</param>
		/// <param name="gestionErreur">gestion des erreurs.</param>
		public void SupprimerParId(Guid declassementRepliId, Guid declassementRepliEntrantDetailId, Guid declassementRepliSortantDetailId, out BusinessResult gestionErreur)
		{
			gestionErreur = new BusinessResult();

			// Récupération des Ids des mvts de stock + comptamat associé à la déclaration de repli
			BusinessResult<Dictionary<Guid?, Guid?>> bres = DeclassementRepliDAL.RenvoyerIdsMvtsStockMvtComptaMat(declassementRepliId);
			gestionErreur.Merge(bres);

			// When no movement ids are found, or either id is null, nothing is deleted and no
			// error is added to the result.
			if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(bres.Value))
			{
				if (bres.Value.First().Key.HasValue)
				{
					if (bres.Value.First().Value.HasValue)
					{
						if (gestionErreur.IsSuccess)
						{
							Guid idMvtStock = bres.Value.First().Key.Value;
							Guid idMvtComptaMat = bres.Value.First().Value.Value;

							// The session is disposed in the finally block, so it is released on
							// every path; without Complete it does not commit.
							GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(DeclassementRepliService));
							try
							{
								// Gestion des inventaires postérieurs

								InventaireServices inventaireService = new InventaireServices();
								bool isGestionInventairesPosterieursPartielle = false;

								if (gestionErreur.IsSuccess)
								{
									// Est-ce que l'inventaire associé à la date de la déclaration de repli (si c'est le dernier en BDD) est en brouillon ?
									// Fait l'annulation des écritures des inventaires posterieurs si inventaire associé à l'ope est en validé si cloture
									// l'annulation des mouvements dépend du param "inventaire.historiserInventaire" (0 = enlever les mouvements de stock)
									isGestionInventairesPosterieursPartielle = inventaireService.PreparerGestionInventairesPosterieurs(idMvtStock, idMvtComptaMat, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
								}

								MvtStock mvtStock = null;
								if (gestionErreur.IsSuccess)
								{
									// Charger le mvtStock à supprimer pour essayer ensuite d'effacer son mvtStockDetail de mes tables qui gèrent les lots
									if (!GuidHelper.IsNullOrEmpty(idMvtStock))
									{
										BusinessResult busRes;
										// The stock movement is loaded before it is deleted,
										// because its details are needed afterwards to clear the
										// lot tables.
										mvtStock = this.MvtStockService.ChargerMvtStock(idMvtStock, out busRes);
										gestionErreur.Merge(busRes);
									}
								}

								if (gestionErreur.IsSuccess)
								{
									// Supprimer la déclaration de repli
									DeclassementRepliDAL.SupprimerParId(declassementRepliId, declassementRepliEntrantDetailId, declassementRepliSortantDetailId, gestionErreur);
								}

								if (gestionErreur.IsSuccess)
								{
									BusinessResult busRes;
									// Supprimer le mvt de stock
									this.MvtStockService.SupprimerParId(idMvtStock, out busRes);
									gestionErreur.Merge(busRes);

									// Supprimer la pièce ComptaMat
									if (gestionErreur.IsSuccess && !GuidHelper.IsNullOrEmpty(idMvtComptaMat))
									{
										BusinessResult busResSuppComptaMat;
										// The false flag here differs from Modifier, which passes
										// true when it replaces the old entry.
										this.MvtComptaMatService.Supprimer(idMvtComptaMat, out busResSuppComptaMat, false);
										gestionErreur.Merge(busResSuppComptaMat);
									}

									// Essayer de supprimer le mvtStockDetail de mes tables des lots (avec la solution externe)
									if (gestionErreur.IsSuccess && mvtStock != null)
									{
										StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, gestionErreur, null);
									}

									// Non-short-circuit '&'; both operands are plain bools, so the
									// result is the same as with '&&'.
									if (gestionErreur.IsSuccess & isGestionInventairesPosterieursPartielle)
									{
										inventaireService.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur, null);
									}

									if (gestionErreur.IsSuccess)
									{
										session.Complete();
									}
								}
							}
							finally
							{
								if (session != null)
								{
									session.Dispose();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// methode metier Modifier.
		/// </summary>
		/// <param name="declassementRepli">declassement repli à modifier</param>
		/// <param name="vinAlcEntrantId">id du vin ALC de l'entrant (si produit concernés)</param>
		/// <param name="vinAlcSortantId">id du vin ALC du sortant (si produit concernés)</param>
		/// <param name="exoComptaSocieNegociant"> Exercice compta société negociant </param>
		/// <param name="mvtComptaMatId">id du MvtComptaMat créé (si OK sinon empty)</param>
		/// <param name="gestionErreurs">gestion des erreurs</param>
		public void Modifier(DeclassementRepli declassementRepli, Guid vinAlcEntrantId,
			Guid vinAlcSortantId, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId, out BusinessResult gestionErreurs)
		{
			/**** Idientifiant de la pièce ****/
			mvtComptaMatId = Guid.Empty;
			/**** Déclaration du mouvement de compta matière ****/
			MvtComptaMat mvtComptaMat = null;

			gestionErreurs = new BusinessResult();
			
			#region Controle conditionnements

			// Contrôle si compatibilé entre catégorie des VinAlc sélectionnées pour produits imposables
			if (!GuidHelper.IsNullOrEmpty(vinAlcEntrantId) && !GuidHelper.IsNullOrEmpty(vinAlcSortantId))
			{
				BusinessResult busRes = new BusinessResult();

				VinAlc vinAlcSortant = new VinAlc();
				// Renvoyer le vinAlc choisi pour l'entree
				VinAlc vinAlcEntrant = VinAlcDAL.ChargerVinAlcParId(vinAlcEntrantId, VinAlcChargementEnum.Simple, busRes);
				gestionErreurs.Merge(busRes);

				if (gestionErreurs.IsSuccess)
				{
					// Renvoyer le vinAlc choisi pour le sortie
					vinAlcSortant = VinAlcDAL.ChargerVinAlcParId(vinAlcSortantId, VinAlcChargementEnum.Simple, busRes);
					gestionErreurs.Merge(busRes);
				}

				if (gestionErreurs.IsSuccess)
				{
					BusinessResult busRes2 = new BusinessResult();

					// Contrôle la catégorie des conditionnements
					DeclassementRepliRules.ControlerCompatibiliteCategoriePdtImp(declassementRepli, vinAlcEntrant, vinAlcSortant, busRes2);

					gestionErreurs.Merge(busRes2);
				}
			}
			#endregion Controle des conditionnements

			FournisseurDeclaRepliMvtComptaMat fournisseurDonnees = null;
			if (gestionErreurs.IsSuccess)
			{
				fournisseurDonnees = RenseignerFournisseurDonnees(declassementRepli, exoComptaSocieNegociant, gestionErreurs);
			}

			// Unlike Ajouter, the session is opened even if an earlier check has already failed;
			// every step inside tests IsSuccess, so nothing is written in that case.
			Lanlavik.GC.Common.GCDataAccessSession session = new Lanlavik.GC.Common.GCDataAccessSession(gestionErreurs, typeof(DeclassementRepliService));
			try
			{
				// Recuperer les Ids des mvtStock et mvtComptaMat associes à la pièce
				BusinessResult<Dictionary<Guid?, Guid?>> bres = DeclassementRepliDAL.RenvoyerIdsMvtsStockMvtComptaMat(declassementRepli.Id);
				gestionErreurs.Merge(bres);

				// This keeps the id of the existing accounting movement. A new one is written
				// below, and this old one is deleted only after the declaration points to the new
				// one.
				Guid idMvtComptaMat = Guid.Empty;
				if (!EnumerableHelper.IsNullOrEmpty(bres.Value))
				{
					// Recuperer l'Id du mvt compta mat à supprimer en cas de succès

					if (bres.Value.First().Value.HasValue)
					{
						idMvtComptaMat = bres.Value.First().Value.Value;
					}


					// Recuperer Ids de notre MvtStock
					if (bres.Value.First().Key.HasValue)
					{
						// The stored stock movement id replaces whatever the caller sent, so
						// ModifierMvtStock updates the existing movement and does not create a new
						// one.
						declassementRepli.MvtStockId = bres.Value.First().Key.Value;
					}

				}

				InventaireServices inventaireService = new InventaireServices();
				bool isGestionInventairesPosterieursPartielle = false;

				if (gestionErreurs.IsSuccess)
				{	// Est-ce que l'inventaire associé à la date de la déclaration de repli (si c'est le dernier en BDD) est en brouillon ?
					// Fait l'annulation des écritures des inventaires posterieurs si inventaire associé à l'ope est en validé si cloture
					// l'annulation des mouvements dépend du param "inventaire.historiserInventaire" (0 = enlever les mouvements de stock)
					isGestionInventairesPosterieursPartielle = inventaireService.PreparerGestionInventairesPosterieurs(declassementRepli.MvtStockId, idMvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
				}

				MvtStock mvtStockAvantModif = null;
				if (gestionErreurs.IsSuccess)
				{
					// Charger le mvtStock AVANT modification
					BusinessResult busRes;
					// The stock state before the change is kept so that ModifierExterne can
					// compare old and new details and update the lots.
					mvtStockAvantModif = this.MvtStockService.ChargerMvtStock(declassementRepli.MvtStockId, out busRes);
					gestionErreurs.Merge(busRes);
				}

				if (gestionErreurs.IsSuccess)
				{
					// Faire la transformation vers mvtComptaMat et contrôler ses propriétés
					BusinessResult busRes;
					mvtComptaMat = DeclassementRepliTransformation.VersMvtComptaMat(declassementRepli, fournisseurDonnees, out busRes);
					gestionErreurs.Merge(busRes);

					if (gestionErreurs.IsSuccess)
					{
						// Ajouter le mvtComptaMat
						BusinessResult busResEcriture = null;
						// mvtComptaMatId starts as Empty, so this writes a new accounting movement
						// rather than updating the old one.
						MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out busResEcriture);
						gestionErreurs.Merge(busResEcriture);
					}
				}

				MvtStock mvtStock = null;
				if (gestionErreurs.IsSuccess)
				{
					// Construire mvtStock
					BusinessResult busRes;
					DeclassementRepliTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, declassementRepli, fournisseurDonnees, out busRes);
					gestionErreurs.Merge(busRes);

					if (gestionErreurs.IsSuccess)
					{
						// Modifier le mvtStock
						BusinessResult busResModif;
						this.MvtStockService.ModifierMvtStock(mvtStock, out busResModif);
						gestionErreurs.Merge(busResModif);
					}
				}

				if (gestionErreurs.IsSuccess)
				{
					// Modifier notre declassement de repli
					declassementRepli.MvtStockId = mvtStock.MvtStockId;
					declassementRepli.MvtComptaMatId = mvtComptaMatId;
					DeclassementRepliDAL.Modifier(declassementRepli, gestionErreurs);
				}

				// Supprimer l'ancien mvtComptaMat
				if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(idMvtComptaMat))
				{
					BusinessResult busResSuppMvtComptaMat;
					MvtComptaMatService.Supprimer(idMvtComptaMat, out busResSuppMvtComptaMat, true);
					gestionErreurs.Merge(busResSuppMvtComptaMat);
				}

				// Traiter les éventuels ajout + suppression +modification de mon mvtStockDetail avec la solution externe
				if (gestionErreurs.IsSuccess)
				{
					// A null old or new detail list is passed as null so the lot update can treat
					// it as empty.
					StockDAL.ModifierExterne(mvtStockAvantModif != null ? mvtStockAvantModif.MvtStockDetail : null, mvtStock != null ? mvtStock.MvtStockDetail : null, gestionErreurs, null);
				}

				if (gestionErreurs.IsSuccess & isGestionInventairesPosterieursPartielle)
				{
					inventaireService.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDonnees);
				}
				
				if (gestionErreurs.IsSuccess)
				{
					session.Complete();	
				}
			}
			finally
			{
				if (session != null)
				{
					session.Dispose();
				}
			}
		}
		#endregion

		#region Methodes Privées

		/// <summary>
		/// Renseigner le fournisseur de données.
		/// </summary>
		/// <param name="declassementRepli">donnees repli</param>
		/// <param name="exoComptaSocieNegociant">exercice société negociant lié à l'espece</param>
		/// <param name="gestionErreurs">gestion des erreurs</param>
		/// <returns>fournisseur de donnees</returns>
		private static FournisseurDeclaRepliMvtComptaMat RenseignerFournisseurDonnees(DeclassementRepli declassementRepli,
																								ExoComptaMat exoComptaSocieNegociant,
																								BusinessResult gestionErreurs)
		{
			// Builds the data provider used for both the accounting and stock transformations.
			DeclaRepliVersMvtComptaMatTransformationBDD declaRepliVersMvtComptaMatTransformationBDD = new DeclaRepliVersMvtComptaMatTransformationBDD();

			List<Guid> listProduits = new List<Guid>();
			listProduits.Add(declassementRepli.ProduitEntrantDetail.Id);
			listProduits.Add(declassementRepli.ProduitSortantDetail.Id);

			// Lot ids are added without duplicates; a lot shared by the entry and exit products
			// appears once.
			List<Guid> listLots = new List<Guid>();
			if (!GuidHelper.IsNullOrEmpty(declassementRepli.ProduitEntrantDetail.LotId))
			{
				listLots.Add(declassementRepli.ProduitEntrantDetail.LotId.Value);
			}
			if (!GuidHelper.IsNullOrEmpty(declassementRepli.ProduitSortantDetail.LotId))
			{
				if (!listLots.Exists(id => id == declassementRepli.ProduitSortantDetail.LotId))
				{
					listLots.Add(declassementRepli.ProduitSortantDetail.LotId.Value);
				}
			}

			List<Guid> listEmbals = new List<Guid>();

			List<Guid> listCondis = new List<Guid>();

			// Spécifique Vrac
			Conditionnement condiVrac = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
			if (condiVrac != null)
			{
				listCondis.Add(condiVrac.Id);
			}
			if (!GuidHelper.IsNullOrEmpty(declassementRepli.ProduitEntrantDetail.CondiId))
			{
				if (!listCondis.Exists(id => id == declassementRepli.ProduitEntrantDetail.CondiId))
				{
					listCondis.Add(declassementRepli.ProduitEntrantDetail.CondiId);
				}
			}
			if (!GuidHelper.IsNullOrEmpty(declassementRepli.ProduitSortantDetail.CondiId))
			{
				if (!listCondis.Exists(id => id == declassementRepli.ProduitSortantDetail.CondiId))
				{
					listCondis.Add(declassementRepli.ProduitSortantDetail.CondiId);
				}
			}

			string pieceReference = string.Empty;
			// Only Declassement uses the declassement reference; every other exit type uses the
			// fallback reference.
			if (declassementRepli.TypeSortie == StockCst.TypeSortieDeclaRepliEnum.Declassement)
			{
				pieceReference = "ComptaMat.Declarations.MvtComptaMat.RefPieceDecla";
			}
			else
			{
				pieceReference = "ComptaMat.Declarations.MvtComptaMat.RefPieceRepli";
			}

			// The resource string is formatted with the piece number, so NrPiece must already be
			// set when this runs.
			string PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString(pieceReference), declassementRepli.NrPiece);
			// The embalage list is empty here; AlimenterDeclaRepliFournisseurDonnees adds entries
			// to it.
			FournisseurDeclaRepliMvtComptaMat FournisseurDonnees = declaRepliVersMvtComptaMatTransformationBDD.AlimenterDeclaRepliFournisseurDonnees(exoComptaSocieNegociant, listProduits, listLots, listCondis, listEmbals, declassementRepli.DepotId, declassementRepli.SocieteId, declassementRepli.Dt, declassementRepli.ProduitEntrantDetail.Id, declassementRepli.ProduitSortantDetail.Id, PieceReference, gestionErreurs);

			// The depot and company data is completed only if loading the provider succeeded.
			if (gestionErreurs.IsSuccess)
			{
				List<DepotSociete> depotSoci = new List<DepotSociete>();
				depotSoci.Add(new DepotSociete
				{
					DepotId = declassementRepli.DepotId,
					SocieteId = declassementRepli.SocieteId
				});

				BusinessResult busRes;
				declaRepliVersMvtComptaMatTransformationBDD.CompleterDonneesComptaMat(FournisseurDonnees, depotSoci, declassementRepli.Dt, out busRes);
				gestionErreurs.Merge(busRes);
			}

			return FournisseurDonnees;
		}

		#endregion

		#region Purge Historique

		/// <summary>
		/// Purger l'historique declassement_repli.
		/// </summary>
		/// <param name="dtSuppression">date de suppression des déclarations de repli</param>
		/// <param name="entrepriseId">entreprise</param>
		/// <returns>Nombre de déclarations de repli supprimées</returns>
		public static BusinessResult<int> PurgerHistoriqueDeclassementRepli(DateTime dtSuppression, Guid entrepriseId)
		{
			BusinessResult<int> res = new BusinessResult<int>();

			// The declarations and their details are purged in one session, so a failure leaves
			// both tables unchanged.
			using (GCDataAccessSession dataAccess = new GCDataAccessSession(res, typeof(DeclassementRepliService)))
			{
				// Récupérer les Ids des détails des déclarations de repli à supprimer
				BusinessResult<HashSet<Guid>> detailsIdsDeclaRepliASuppr = DeclassementRepliDAL.ChargerDeclaRepliDetailIdAPurger(dtSuppression, entrepriseId);
				res.Merge(detailsIdsDeclaRepliASuppr);

				if (res.IsSuccess)
				{
					// Supprimer les déclarations de repli
					res = DeclassementRepliDAL.PurgerHistoriqueDeclaRepli(dtSuppression, entrepriseId);

					// Nettoyage des détails des déclarations de repli
					if (res.IsSuccess && detailsIdsDeclaRepliASuppr.Value.IsNotNullOrEmpty())
					{
						res.Merge(DeclassementRepliDAL.PurgerHistoriqueDeclaRepliDetail(detailsIdsDeclaRepliASuppr.Value));
					}
				}

				// OK on termine la transaction
				if (res.IsSuccess)
				{
					dataAccess.Complete();
				}
			}

			return res;
		}

		/// <summary>
		/// Compter le nombre de déclarations de repli qui seront supprimées.
		/// </summary>
		/// <param name="dtSuppression">date de suppression des déclarations de repli</param>
		/// <param name="entrepriseId">entreprise</param>
		/// <returns>Nombre de déclarations de repli supprimées</returns>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
		{
			// This only counts the rows; it uses the same date and company filters as the purge
			// and deletes nothing.
			return DeclassementRepliDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
		}

		#endregion
	}
}
