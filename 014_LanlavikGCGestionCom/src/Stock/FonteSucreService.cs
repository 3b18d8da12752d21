/*
 * Loads, lists, saves, deletes and purges FonteSucre records with their detail rows. Each step
 * runs inside a GCDataAccessSession that is completed only when the merged BusinessResult is
 * successful, and errors are merged rather than thrown. Saving first assigns a piece number if
 * there is none, then builds a FournisseurFonteSucreMvtComptaMat provider from the ids the record
 * references. It then adds or modifies the record: both paths write a MvtComptaMat entry and a
 * MvtStock movement, store their ids on the record, rewrite the details, update the
 * external-outputs table and handle later inventories. Deletion undoes these in a fixed order.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class FonteSucreService : Lanlavik.ServiceModel.ServiceBase, IFonteSucreService
	{
		/// <summary>
		/// Charger une fonte de sucre par son identifiant
		/// </summary>
		/// <param name="fonteSucreId"></param>
		/// <returns></returns>
		public BusinessResult<FonteSucre> ChargerFonteSucreParId(Guid fonteSucreId)
		{
			// The public load always passes false for the comment flag; only the filtered listing
			// passes true.
			return ChargerFonteSucreParIdAvecCommentaire(fonteSucreId, false);
		}

		/// <summary>
		/// Charger une fonte de sucre par son identifiant
		/// </summary>
		/// <param name="fonteSucreId"></param>
		/// <param name="chargerCommentaireCinquantePremierCaractere"></param>
		/// <returns></returns>
		private static BusinessResult<FonteSucre> ChargerFonteSucreParIdAvecCommentaire(Guid fonteSucreId, bool chargerCommentaireCinquantePremierCaractere)
		{
			var resultat = new BusinessResult<FonteSucre>();
			using (var transaction = new GCDataAccessSession(resultat, typeof(FonteSucreService)))
			{
				// resultat is replaced by the DAL result, so the record's own load errors come
				// straight from the DAL.
				resultat = DAL.FonteSucreDAL.ChargerFonteSucreParId(fonteSucreId, chargerCommentaireCinquantePremierCaractere);

				// Chargement de la liste de détail
				if (resultat.IsSuccess)
				{
					// Details are loaded in a second query keyed on the loaded record's Id and
					// appended to Details. This step is skipped when the header load failed.
					var resDetails = DAL.FonteSucreDAL.ChargerListeDetailParFonteSucreId(resultat.Value.Id);
					resultat.Merge(resDetails);
					if (!resultat.IsSuccess)
					{
						// Returning here leaves the using block without Complete, so the session
						// is disposed uncompleted.
						return resultat;
					}

					resultat.Value.Details.AddRange(resDetails.Value);
				}

				if (resultat.IsSuccess)
					transaction.Complete();
			}

			return resultat;
		}

		/// <summary>
		/// Charger la liste des fonte de sucre avec filtre
		/// </summary>
		/// <param name="filtre"></param>
		/// <returns></returns>
		public BusinessResult<List<FonteSucre>> ChargerListeFonteSucreAvecFiltre(FonteSucreFiltre filtre)
		{
			BusinessResult<List<FonteSucre>> retour = new BusinessResult<List<FonteSucre>>();
			List<FonteSucre> listFonteSucreSolution = new List<FonteSucre>();

			using (GCDataAccessSession transaction = new GCDataAccessSession(retour, typeof(FonteSucreService)))
			{
				// The filter yields only ids. Each record is then fully loaded, with its details,
				// through the same path as the single load.
				var listIdResultat = DAL.FonteSucreDAL.ChargerListeFonteSucreIdAvecFiltre(filtre);
				retour.Merge(listIdResultat);

				if (retour.IsSuccess)
				{
					foreach (var id in listIdResultat.Value)
					{
						// Passes true for the comment flag, unlike ChargerFonteSucreParId.
						var resFonte = ChargerFonteSucreParIdAvecCommentaire(id, true);
						retour.Merge(resFonte);
						if (!retour.IsSuccess)
						{
							// Stops at the first record that fails to load; the records already
							// loaded are discarded.
							break;
						}

						listFonteSucreSolution.Add(resFonte.Value);
					}
				}

				if (retour.IsSuccess)
				{
					transaction.Complete();
					// Value is assigned only on success, so a failed listing never carries a
					// partial list.
					retour.Value = listFonteSucreSolution;
				}
			}
			return retour;
		}

		/// <summary>
		/// Sauver une fonte de sucre
		/// </summary>
		/// <param name="fonteSucre"></param>
		/// <returns></returns>
		public BusinessResult<FonteSucre> SauverFonteSucre(FonteSucre fonteSucre)
		{
			if (fonteSucre == null)
			{
				// A null record is the one input rejected by an exception instead of a failed
				// BusinessResult.
				throw new ArgumentNullException("fonteSucre");
			}

			var resultat = new BusinessResult<FonteSucre>();
			using (var transaction = new GCDataAccessSession(resultat, typeof(FonteSucreService)))
			{
				// S'il n'y as pas de numéro de pièce, on l'incrémente
				if (fonteSucre.NrPiece <= 0)
				{
					ParamStockService paramStockSvc = new ParamStockService();
					BusinessResult boResult;
					// A NrPiece of zero or less is replaced by the next number from
					// ParamStockService. This must happen before RenseignerFournisseurDonnees,
					// because the piece reference it builds is formatted from NrPiece.
					fonteSucre.NrPiece = paramStockSvc.RenvoyerEtIncrementerNrPiece(fonteSucre.NrPiece, out boResult);
					resultat.Merge(boResult);
					if (!resultat.IsSuccess)
					{
						return resultat;
					}
				}

				// Récupération du fournisseur de données
				var fournisseurDonnees = RenseignerFournisseurDonnees(fonteSucre);
				resultat.Merge(fournisseurDonnees);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				// Records the melted sugar volume (VolumeFonteKgSucre) as a ParamFonteSucre
				// through the shared service. Only the success of this call is used; its returned
				// value is ignored.
				ParamFonteSucre pa = new ParamFonteSucre { QuantiteFonteKgSucre = fonteSucre.VolumeFonteKgSucre, };
				var selectedParamFonteSucre = SharedServiceProviderHelper<IParamFonteSucreService>.Instance.SauvegarderParamFonteSucre(pa);
				resultat.Merge(selectedParamFonteSucre);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				// The internal overload does the add or modify using the provider built above.
				var resultatFonte = SauverFonteSucre(fonteSucre, fournisseurDonnees.Value);
				resultat.Merge(resultatFonte);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				resultat.Value = resultatFonte.Value;

				if (resultat.IsSuccess)
					transaction.Complete();
			}

			return resultat;
		}

		/// <summary>
		/// Sauver FonteSucre
		/// </summary>
		/// <param name="fonteSucre"></param>      
		/// <param name="fournisseurFonteSucreMvtComptaMat"></param>  
		/// <returns></returns>
		internal BusinessResult<FonteSucre> SauverFonteSucre(
			FonteSucre fonteSucre,
			FournisseurFonteSucreMvtComptaMat fournisseurFonteSucreMvtComptaMat)
		{
			BusinessResult<FonteSucre> retour = new BusinessResult<FonteSucre>();

			using (var transaction = new GCDataAccessSession(retour, typeof(FonteSucreService)))
			{
				//On vfirife si la fonte de sucre existe
				var boExisterFonteSucre = DAL.FonteSucreDAL.ExisterFonteSucre(fonteSucre.Id);
				retour.Merge(boExisterFonteSucre);
				if (!retour.IsSuccess)
				{
					return retour;
				}

				if (boExisterFonteSucre.Value)
				{
					// Modification d'une fonte de sucre.
					retour.Merge(this.ModifierFonteSucre(fonteSucre, fournisseurFonteSucreMvtComptaMat)); 
				}
				else
				{
					// Ajout d'un fonte de sucre
					retour.Merge(AjouterFonteSucre(fonteSucre, fournisseurFonteSucreMvtComptaMat));          
				}

				if (!retour.IsSuccess)
				{
					return retour;
				}

				// The record is reloaded after writing, so the caller gets the stored state with
				// its details. Value is taken from the reload even when the reload fails.
				var fnt = this.ChargerFonteSucreParId(fonteSucre.Id);
				retour.Merge(fnt);
				retour.Value = fnt.Value;

				if (retour.IsSuccess)
					transaction.Complete();
			}

			return retour;
		}

		/// <summary>
		/// Ajout d'un fonte de sucre
		/// </summary>
		/// <param name="fonteSucre"></param>
		/// <param name="fournisseurDonnees"></param>
		/// <returns></returns>
		private static BusinessResult AjouterFonteSucre(FonteSucre fonteSucre, FournisseurFonteSucreMvtComptaMat fournisseurDonnees)
		{
            BusinessResult retour = new BusinessResult();

            using (var transaction = new GCDataAccessSession(retour, typeof(FonteSucreService)))
            {
                // The MvtComptaMat entry is built and written first, because its new id is
                // required to build the stock movement.
                var boMvtComptaMatFonteSucre = FonteSucreTransformation.VersMvtComptaMat(fonteSucre, fournisseurDonnees);
                retour.Merge(boMvtComptaMatFonteSucre);
                if (!retour.IsSuccess)
                {
                    return retour;
                }

                var comptaMatService = new MvtComptaMatService();
                Guid newMvtComptaMatId = Guid.Empty;
                BusinessResult boMvtComptaMat = null;
                comptaMatService.AjouterEcriture(boMvtComptaMatFonteSucre.Value, out newMvtComptaMatId, out boMvtComptaMat);
                retour.Merge(boMvtComptaMat);
                if (!retour.IsSuccess)
                {
                    return retour;
                }
                // The id returned by AjouterEcriture is copied onto the entry. VersMvtStock
                // receives it, and it is later stored on the record as MvtComptaMatId.
                boMvtComptaMatFonteSucre.Value.Id = newMvtComptaMatId;

                // Le fournisseur de stock est rempli dans la transformation  
                BusinessResult<MvtStock> boMvtStockFonteSucre = null;
                boMvtStockFonteSucre = FonteSucreTransformation.VersMvtStock(boMvtComptaMatFonteSucre.Value.Id, fonteSucre, fournisseurDonnees);
                retour.Merge(boMvtStockFonteSucre);
                if (!retour.IsSuccess)
                {
                    return retour;
                }

                var mvtStockSvc = new MvtStockService();
                Guid newId;
                // The id returned in newId is not used. The record takes MvtStockId from the
                // transformed movement instead, and boMvtComptaMat is reused here as a scratch
                // result.
                mvtStockSvc.SauverMvtStock(boMvtStockFonteSucre.Value, out newId, out boMvtComptaMat);
                retour.Merge(boMvtComptaMat);
                if (!retour.IsSuccess)
                {
                    return retour;
                }

                //Mise à jour des identifiants de mouvements pour fonte de sucre
                fonteSucre.MvtComptaMatId = boMvtComptaMatFonteSucre.Value.Id;
                // Both movement ids must be set before the DAL insert so that the stored record
                // links to them.
                fonteSucre.MvtStockId = boMvtStockFonteSucre.Value.MvtStockId;  

                // Ajout de la fonte de sucre
                boMvtComptaMat = DAL.FonteSucreDAL.AjouterFonteSucre(fonteSucre);
                retour.Merge(boMvtComptaMat);
                if(retour.IsSuccess)
                {
                    foreach(var detail in fonteSucre.Details)
                    {
                        // Each detail is inserted under the record's Id. The first failing insert
                        // returns without completing the session.
                        retour.Merge(DAL.FonteSucreDAL.AjouterFonteSucreDetail(detail, fonteSucre.Id));
                        if(!retour.IsSuccess)
                        {
                            return retour;
                        }
                    }
                }

                // Gestion des données dans la table des sorties externes
                if (retour.IsSuccess && boMvtStockFonteSucre?.Value?.MvtStockDetail != null)
                {
                    // AjouterExterne reports into retour directly. It runs only when the stock
                    // movement has detail lines.
                    DAL.StockDAL.AjouterExterne( boMvtStockFonteSucre.Value.MvtStockDetail, retour, fournisseurDonnees);
                }
                if (!retour.IsSuccess)
                {
                    return retour;
                }


                // Traitement des inventaires à posteriori
                var inventaireServices = new InventaireServices();
                // Later inventories are handled in the Ajout context after everything else is
                // written, with errors merged into retour.
                inventaireServices.GererInventairesPosterieurs(boMvtStockFonteSucre.Value, boMvtComptaMatFonteSucre.Value, InventaireServices.ContexteSaisieEnum.Ajout, retour, fournisseurDonnees);

                if (retour.IsSuccess)
                    transaction.Complete();
			}

			return retour;
		}

		/// <summary>
		/// Modifier une fonte de sucre
		/// </summary>
		/// <param name="fonteSucre"></param>
		/// <param name="fournisseurDonnees"></param>
		/// <returns></returns>
		private BusinessResult ModifierFonteSucre(FonteSucre fonteSucre, FournisseurFonteSucreMvtComptaMat fournisseurDonnees)
		{
			BusinessResult retour = new BusinessResult();
			using (var transaction = new GCDataAccessSession(retour, typeof(FonteSucreService)))
			{
				// The stored record supplies the old movement ids. If nothing is found, both ids
				// stay Guid.Empty.
				var fonteSucreRechargement = this.ChargerFonteSucreParId(fonteSucre.Id);
				retour.Merge(fonteSucreRechargement);
				if (!retour.IsSuccess)
				{
					return retour;
				}
				Guid newLienMvtComptaMatId = Guid.Empty;
				Guid newLienMvtStockId = Guid.Empty;
				if (fonteSucreRechargement.Value != null)
				{
					newLienMvtStockId = fonteSucreRechargement.Value.MvtStockId;
					newLienMvtComptaMatId = fonteSucreRechargement.Value.MvtComptaMatId;
				}

				var inventaireSVC = new InventaireServices();
				// Runs before any change. It returns whether later inventories exist, which later
				// decides whether they must be reprocessed.
				var bPresenceInvPost = inventaireSVC.PreparerGestionInventairesPosterieurs(newLienMvtStockId, newLienMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, retour);
				if (!retour.IsSuccess)
				{
					return retour;
				}

				var mvtStockSvc = new MvtStockService();
				BusinessResult boLocal;
				// The old stock movement is loaded before modification so that ModifierExterne can
				// compare old and new detail lines.
				var ancienMvtStock = mvtStockSvc.ChargerMvtStock(newLienMvtStockId, out boLocal);
				retour.Merge(boLocal);
				if (!retour.IsSuccess)
				{
					return retour;
				}

				BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> mvtComptaMat = null;
				// A new MvtComptaMat entry is written instead of updating the old one. The old one
				// is deleted further down, once the rest has succeeded.
				mvtComptaMat = ModifierComptaMat(fonteSucre, fournisseurDonnees);
				retour.Merge(mvtComptaMat);
				if (!retour.IsSuccess)
				{
					return retour;
				}

				// The existing stock movement is updated in place under its old id, now linked to
				// the new ComptaMat entry.
				BusinessResult<MvtStock> mvtStock = ModifierStockMvtFonteSucre(fonteSucre, mvtComptaMat.Value.Id, newLienMvtStockId, fournisseurDonnees);
				retour.Merge(mvtStock);
				if (!retour.IsSuccess)
				{
					return retour;
				}

				fonteSucre.MvtStockId = mvtStock.Value.MvtStockId;
				fonteSucre.MvtComptaMatId = mvtComptaMat.Value.Id;
				boLocal = DAL.FonteSucreDAL.ModifierFonteSucre(fonteSucre);
				retour.Merge(boLocal);

				if (retour.IsSuccess)
					retour.Merge(DAL.FonteSucreDAL.SupprimerFonteSucreDetailParFonteSucreId(fonteSucre.Id));

				if (!retour.IsSuccess)
				{
					return retour;
				}

				foreach (var detail in fonteSucre.Details)
                {
                    retour.Merge(DAL.FonteSucreDAL.AjouterFonteSucreDetail(detail, fonteSucre.Id));
					if(!retour.IsSuccess)
					{
						// Leaves the loop at the first failing insert; the check below then
						// returns without completing the session.
						break;
					}
                }

				if (!retour.IsSuccess)
				{
					return retour;
				}

				if (!GuidHelper.IsNullOrEmpty(newLienMvtComptaMatId))
				{
					var comptaMatSvc = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
					comptaMatSvc.Supprimer(newLienMvtComptaMatId, out boLocal, true);
					retour.Merge(boLocal);
					if(!retour.IsSuccess)
					{
						return retour;
					}
				}

				// Gestion des données dans la table des sorties externes.
				DAL.StockDAL.ModifierExterne(ancienMvtStock?.MvtStockDetail, mvtStock.Value?.MvtStockDetail, retour, null);

				if (!retour.IsSuccess)
				{
					return retour;
				}

				//Prise en compte de l'inventaire à postériori
				if (bPresenceInvPost)
				{
					// Later inventories are reprocessed only when the preparation step found some.
					inventaireSVC.GererInventairesPosterieurs(mvtStock.Value, mvtComptaMat.Value, InventaireServices.ContexteSaisieEnum.Modification, retour, fournisseurDonnees);
					if (!retour.IsSuccess)
					{
						return retour;
					}
				}

				if (retour.IsSuccess)
					transaction.Complete();
			}

			return retour;
		}

		public BusinessResult SupprimerFonteSucreParId(Guid fonteSucreId)
		{
			BusinessResult resultat = new BusinessResult();

			// Chargement de la fonte de sucre, pour obtention des Id des MvtComptaMat / MvtStock
			var fonte = DAL.FonteSucreDAL.ChargerFonteSucreParId(fonteSucreId, false);
			resultat.Merge(fonte);

			if (resultat.IsSuccess && fonte != null && fonte.Value != null)
			{
				using (var transaction = new GCDataAccessSession(resultat, typeof(FonteSucreService)))
				{
					var inventaireSVC = new InventaireServices();
					var mvtStockService = new MvtStockService();

					// Controle inventaire à postériori (24744)
					if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(fonte.Value.MvtStockId) && !GuidHelper.IsNullOrEmpty(fonte.Value.MvtComptaMatId))
					{
						// Later inventories are checked only when both movement ids are present.
						inventaireSVC.PreparerGestionInventairesPosterieurs(fonte.Value.MvtStockId, fonte.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, resultat);
					}

					// Chargement du mvt stock complet avant suppression
					MvtStock mvtStock = null;
					if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(fonte.Value.MvtStockId))
					{
						BusinessResult res;
						// The full stock movement is loaded before it is deleted, because
						// SupprimerExterne needs its detail lines afterwards.
						mvtStock = mvtStockService.ChargerMvtStock(fonte.Value.MvtStockId, out res);
						resultat.Merge(res);
					}

					// Suppression des détails de fonte de sucre
					resultat.Merge(DAL.FonteSucreDAL.SupprimerFonteSucreDetailParFonteSucreId(fonteSucreId));

					// Suppression de la fonte de sucre
					if (resultat.IsSuccess)
						resultat.Merge(DAL.FonteSucreDAL.SupprimerFonteSucreParId(fonteSucreId));

					// Suppression de la partie mvt stock de la fonte de sucre
					if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(fonte.Value.MvtStockId))
					{
						BusinessResult res;
						mvtStockService.SupprimerParId(fonte.Value.MvtStockId, out res);
						resultat.Merge(res);
					}


					if (resultat.IsSuccess)
					{
						var mvtComptaMatService = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
						if (!GuidHelper.IsNullOrEmpty(fonte.Value.MvtComptaMatId))
						{
							BusinessResult res;
							// The ComptaMat entry is deleted with false as the third argument,
							// unlike the modification path.
							mvtComptaMatService.Supprimer(fonte.Value.MvtComptaMatId, out res, false);
							resultat.Merge(res);
						}
					}

					// Gestion des données dans la table des sorties externes.
					if (resultat.IsSuccess && mvtStock != null)
					{
						// Runs only when a stock movement was loaded, using the detail lines
						// captured before deletion.
						DAL.StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, resultat, null);
					}

					if (resultat.IsSuccess)
						transaction.Complete();
				}
			}

			return resultat;
		}

		/// <summary>
		/// Modifier le mvt stock d'une fonte de sucre
		/// </summary>
		/// <param name="fonteSucre"></param>
		/// <param name="mvtComptaMatId"></param>
		/// <param name="ancienMvtStockId"></param>
		/// <param name="fournisseurDonnees"></param>
		/// <returns></returns>
		private static BusinessResult<MvtStock> ModifierStockMvtFonteSucre(FonteSucre fonteSucre, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurFonteSucreMvtComptaMat fournisseurDonnees)
		{
			// The record's MvtStockId is set to the old id before VersMvtStock reads the record.
			fonteSucre.MvtStockId = ancienMvtStockId;
			BusinessResult<MvtStock> retour = FonteSucreTransformation.VersMvtStock(mvtComptaMatId, fonteSucre, fournisseurDonnees);
			if (retour.IsSuccess)
			{
				if (GuidHelper.IsNullOrEmpty(mvtComptaMatId))
				{
					// An empty ComptaMat id is stored as a null link rather than Guid.Empty.
					retour.Value.MvtComptaMatId = null;
				}

				// The update runs only when the movement has an id. A record without a stock
				// movement gets none created here, and the transformed movement is simply
				// returned.
				if (!GuidHelper.IsNullOrEmpty(retour.Value.MvtStockId))
				{
					var mvtStockSvc = new MvtStockService();
					BusinessResult boMvtStock;
					mvtStockSvc.ModifierMvtStock(retour.Value, out boMvtStock);
					retour.Merge(boMvtStock);
				}
			}

			return retour;
		}

		/// <summary>
		/// Modifier le mvt comptamat fonte de sucre
		/// </summary>
		/// <param name="fonteSucre"></param>
		/// <param name="fournisseurDonnees"></param>
		/// <returns></returns>
		private static BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> ModifierComptaMat(FonteSucre fonteSucre, FournisseurFonteSucreMvtComptaMat fournisseurDonnees)
		{
			BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> retour = FonteSucreTransformation.VersMvtComptaMat(fonteSucre, fournisseurDonnees);
			Guid newId = Guid.Empty;
			BusinessResult boLocal = null;
			if (retour.IsSuccess)
			{
				var comptaMatSvc = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
				// Writes the entry as a new one through AjouterEcriture. The returned id is copied
				// onto Value after the result is merged.
				comptaMatSvc.AjouterEcriture(retour.Value, out newId, out boLocal);
				retour.Merge(boLocal);
				retour.Value.Id = newId;
			}

			return retour;
		}

		public BusinessResult<List<FonteSucre>> DonnerListeFonteSucreDepuisNrPiece(List<int> listeNrPiece)
		{
			BusinessResult<List<FonteSucre>> retour = new BusinessResult<List<FonteSucre>>();
			// Value starts as an empty list, so no matching piece numbers gives a successful empty
			// list. No session is opened here; each load opens its own.
			retour.Value = new List<FonteSucre>();
			var rechercheListeFonteSucreId = DAL.FonteSucreDAL.DonnerListeIdepuisNrPiece(listeNrPiece);
			retour.Merge(rechercheListeFonteSucreId);

			if(!retour.IsSuccess)
			{
				return retour;
			}

			foreach(Guid fonteSucreGuid in rechercheListeFonteSucreId.Value)
			{
				BusinessResult<FonteSucre> fonteSucre = this.ChargerFonteSucreParId(fonteSucreGuid);
				retour.Merge(fonteSucre);

				if(!retour.IsSuccess)
				{
					return retour;
				}

				// Ids whose load succeeds without a record are skipped. On failure, the list built
				// so far is returned with the failed result.
				if (fonteSucre.Value != null )
				{
					retour.Value.Add(fonteSucre.Value);
				}
			}
			return retour;
		}

		#region Tools
		/// <summary>
		/// Collects distinct, non-empty ids referenced by the record into typed lists for one bulk
		/// provider load, then completes the ComptaMat data for the record's date Dt. Produit must
		/// be non-null, and every detail must have a DepotId, because DepotId.Value throws on null.
		/// </summary>
		private static BusinessResult<FournisseurFonteSucreMvtComptaMat> RenseignerFournisseurDonnees(FonteSucre fonteSucre)
		{
			FonteSucreTransformationBDD fournisseurService = new FonteSucreTransformationBDD();

			List<Guid> listeIdPr = new List<Guid>();
			List<Guid> listeIdLot = new List<Guid>();
			List<Guid> listeIdDep = new List<Guid>();
			List<Guid> listeIdCondi = new List<Guid>();
			List<Guid> listeIdContenant = new List<Guid>();
			List<DepotSociete> listeIdDepSoc = new List<DepotSociete>();

			// Produit principal, produit d'origine de transformation et composition
			AjouterElement(listeIdPr, fonteSucre.Produit.Id);
			AjouterElement(listeIdPr, fonteSucre.ProduitLiqueurId);
			AjouterElement(listeIdCondi, fonteSucre.Produit.CondiId);
			AjouterElement(listeIdContenant, fonteSucre.ContenantOrigineId);
			AjouterElement(listeIdContenant, fonteSucre.ContenantDestinationId);

			// Détail du type transformation
			foreach (var detail in fonteSucre.Details)
			{
				AjouterElement(listeIdPr, detail.ProduitId);
				AjouterElement(listeIdLot, detail.LotId);
				AjouterElement(listeIdDep, detail.DepotId);

				// Contrôle s'il n'exite pas déjà le couple
				if (listeIdDepSoc.Find(ds => GuidHelper.IsEqual(fonteSucre.SocieteId, ds.SocieteId) && GuidHelper.IsEqual(detail.DepotId.Value, ds.DepotId)) == null)
				{
					listeIdDepSoc.Add(new DepotSociete() { SocieteId = fonteSucre.SocieteId, DepotId = detail.DepotId.Value });
				}
			}

			// 'Ajout du dépot de temp pour comptamat si pas déjà ajouté par le biais de détail
			if (listeIdDepSoc.Find(ds => GuidHelper.IsEqual(fonteSucre.SocieteId, ds.SocieteId) && GuidHelper.IsEqual(fonteSucre.DepotId, ds.DepotId)) == null)
			{
				listeIdDepSoc.Add(new DepotSociete() { SocieteId = fonteSucre.SocieteId, DepotId = fonteSucre.DepotId });
			}

			// The piece reference comes from a resource format string filled with NrPiece in the
			// invariant culture, which is why NrPiece must be assigned first.
			string refPiece = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceFonteSucre"), fonteSucre.NrPiece);

			var fournisseurFonteSucreMvtComptaMat = fournisseurService.AlimenterFonteSucreFournisseurDonnees(listeIdPr, listeIdLot, listeIdDep, listeIdDepSoc, refPiece, listeIdCondi, listeIdContenant);
			if (fournisseurFonteSucreMvtComptaMat.IsSuccess)
			{
				BusinessResult boLocal;
				// Completion runs only when the bulk load succeeded; its errors are merged into
				// the same result.
				fournisseurService.CompleterDonneesComptaMat(fournisseurFonteSucreMvtComptaMat.Value, listeIdDepSoc, fonteSucre.Dt, out boLocal);
				fournisseurFonteSucreMvtComptaMat.Merge(boLocal);
			}

			return fournisseurFonteSucreMvtComptaMat;
		}

		private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
		{
			// Null, empty and already-present ids are ignored. For example, a ProduitLiqueurId
			// equal to Produit.Id leaves one entry.
			if (!GuidHelper.IsNullOrEmpty(nouvelId) && liste.IndexOf((Guid)nouvelId) == -1)
				liste.Add((Guid)nouvelId);
		}
		#endregion

		#region Purge

		/// <summary>
		/// Purge les historiques de fonte de sucre
		/// </summary>
		/// <param name="dtSuppression"></param>
		/// <param name="entrepriseId"></param>
		/// <returns></returns>
		public static BusinessResult<int> PurgerHistoriqueFonteSucre(DateTime dtSuppression, Guid entrepriseId)
		{
			BusinessResult<int> retour = new BusinessResult<int>();

			using (var transaction = new GCDataAccessSession(retour, typeof(FonteSucreService)))
			{
				// FonteSucreDetail
				retour.Merge(DAL.FonteSucreDAL.PurgerHistoriqueFonteSucreDetail(dtSuppression, entrepriseId));

				// FonteSucreCommentaire
				if (retour.IsSuccess)
				{
					retour.Merge(DAL.FonteSucreDAL.PurgerHistoriqueFonteSucreCommentaire(dtSuppression, entrepriseId));

					// FonteSucre
					if (retour.IsSuccess)
					{
						// retour is replaced by the record purge result, so the returned count
						// comes from that last step. Only successful earlier results are replaced.
						retour = DAL.FonteSucreDAL.PurgerHistoriqueFonteSucre(dtSuppression, entrepriseId);
					}
				}

				if (retour.IsSuccess)
					transaction.Complete();
			}

			return retour;
		}

		/// <summary>
		/// Renvoi le nombre d'enregistrement de FonteSucre + fille en commençant par la mere.
		/// </summary>
		/// <param name="dtSuppression"></param>
		/// <param name="entrepriseId"></param>
		/// <returns></returns>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
		{
			// Delegates the count directly to the DAL, without opening a session.
			return DAL.FonteSucreDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
		}
		#endregion
	}
}
