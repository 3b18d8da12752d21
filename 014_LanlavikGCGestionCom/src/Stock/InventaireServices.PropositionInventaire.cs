/*
 * Builds the inputs of an inventory proposal and adds helper checks for deleting or dating
 * inventories. ChargerFournisseurPropositionInventaire first fills a shared
 * FournisseurPropositionInventaire with stock parameters, existing inventory lines and reference
 * dictionaries. Later steps read that object and write into its DicoResultatParProduit, which
 * groups stock lines by product: material-accounting stock per fiscal entity, then one extra line
 * for each catalogue product and depot still missing. ChargerDicoLot and ValoriserPmpa work on
 * what those steps produced. Every method returns its errors in a BusinessResult instead of
 * throwing, and most stop at the first failed load.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlServer;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.Services.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Lanlavik.GC.GestionCom.Stock
{
	public partial class InventaireServices : ServiceBase, IInventaireServices, IServiceBase
	{
		/// <summary>
		/// Copies material-accounting stock into the proposal for each depot in
		/// dicoEntrFiscParDepot. Stock is read once per fiscal entity, then that list is applied to
		/// every depot attached to the entity.
		/// </summary>
		private static BusinessResult ChargerListeCalculStockResultatComptaMat(StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, Dictionary<Guid, EntrFisc> dicoEntrFiscParDepot, FournisseurPropositionInventaire fournisseur)
		{
			BusinessResult colBusErr = new BusinessResult();
			Dictionary<Guid, List<CalculStockResultat>> dicoResultatComptaMatParEntrFisc = new Dictionary<Guid, List<CalculStockResultat>>();
			// Distinct keeps the stock query to one call per entity. For example, depots D1 and D2
			// sharing entity E cause one query for E.
			foreach (Guid entrFiscId in (from k in dicoEntrFiscParDepot select k.Value.Id).Distinct())
			{
				// Only the first detention-right filter is used, or null when there is none. The
				// per-fiscal-entity flag is read only when stock parameters were loaded, and is
				// false otherwise.
				List<CalculStockResultat> listeStockComptaMat = CalculStockDAL.DonnerStockComptaMat(entrFiscId, options.Filtres.DtFin, options.Filtres.DetentionsDroit.Count > 0 ? options.Filtres.DetentionsDroit[0] : null, (fournisseur.ParamStock != null) ? fournisseur.ParamStock.StockPhyBtParFisca : false, typeInventaire, colBusErr);
				dicoResultatComptaMatParEntrFisc.Add(entrFiscId, listeStockComptaMat);
			}
			foreach (KeyValuePair<Guid, EntrFisc> entry in dicoEntrFiscParDepot)
			{
				// Depots that share an entity get the same list instance here, which is why the
				// callee copies each line before stamping it with a depot.
				List<CalculStockResultat> listeStockComptaMat2 = dicoResultatComptaMatParEntrFisc[entry.Value.Id];
				// entry.Key is the depot id, which the callee writes on each copied line.
				colBusErr.Merge(InventaireServices.AjouterListeCalculStockResultComptaMatPourEntrFisc(listeStockComptaMat2, options, entry.Key, fournisseur));
			}
			return colBusErr;
		}
		/// <summary>
		/// Merges one fiscal entity's stock lines into fournisseur.DicoResultatParProduit for a
		/// single depot. Each line either updates the matching existing lines or is added as a new
		/// line.
		/// </summary>
		private static BusinessResult AjouterListeCalculStockResultComptaMatPourEntrFisc(List<CalculStockResultat> listeStockComptaMat, CalculStockOptions options, Guid depotId, FournisseurPropositionInventaire fournisseur)
		{
			BusinessResult busErr = new BusinessResult();
			foreach (CalculStockResultat resultat in listeStockComptaMat)
			{
				// The deep copy is needed because the same source list is passed again for the
				// next depot of the same entity. Setting DepotId on the shared object would change
				// lines already added for the other depot.
				CalculStockResultat stockResultat = CloneableManager.DeepCopy<CalculStockResultat>(resultat);
				stockResultat.DepotId = depotId;
				// Only the first company filter is used. The filter is assumed to hold at least
				// one company.
				stockResultat.SocieteId = options.Filtres.Societes[0];
				List<CalculStockResultat> listeInventaireResultatExistant = null;
				List<CalculStockResultat> listeInventaireResultatExistant2;
				if (fournisseur.DicoResultatParProduit.TryGetValue(resultat.ProduitId, out listeInventaireResultatExistant2))
				{
					// A line matches when depot, company, detention right, centilisation, vintage
					// and fiscal storage state are all equal. Any other field, such as lot or
					// packaging, does not prevent a match.
					listeInventaireResultatExistant = (from ligne in listeInventaireResultatExistant2
					where GuidHelper.IsEqual(ligne.DepotId, stockResultat.DepotId) && GuidHelper.IsEqual(ligne.SocieteId, stockResultat.SocieteId) && object.Equals(ligne.DetentionDroitId, stockResultat.DetentionDroitId) && ligne.Centilisation == stockResultat.Centilisation && GuidHelper.IsEqual(ligne.MillesimeId, stockResultat.MillesimeId) && object.Equals(ligne.EtatFiscalLogeId, stockResultat.EtatFiscalLogeId)
					select ligne).ToList<CalculStockResultat>();
					// When matches exist, only their accounting volumes are overwritten and no new
					// line is added, so each key stays unique.
					if (!EnumerableHelper.IsNullOrEmpty<CalculStockResultat>(listeInventaireResultatExistant))
					{
						using (List<CalculStockResultat>.Enumerator enumerator3 = listeInventaireResultatExistant.GetEnumerator())
						{
							while (enumerator3.MoveNext())
							{
								CalculStockResultat inventaireResultatExistant = enumerator3.Current;
								// This requires the accounting stock volume to have a value,
								// because .Value on an empty nullable throws.
								inventaireResultatExistant.VolStockFinComptaMat = new decimal?(stockResultat.VolStockFinComptaMat.Value);
								if (stockResultat.VolAlcPurStockFinComptaMat.HasValue && stockResultat.VolAlcPurStockFinComptaMat.HasValue)
								{
									// The pure-alcohol volume is copied only when present.
									// Otherwise the existing line keeps its own value.
									inventaireResultatExistant.VolAlcPurStockFinComptaMat = new decimal?(stockResultat.VolAlcPurStockFinComptaMat.Value);
								}
							}
							// This skips to the next source line, bypassing the add below. Leaving
							// the using block disposes the enumerator first.
							continue;
						}
					}
					// Packaging and lot management are adjusted before the line is stored. The
					// adjustment uses the product family and the loaded packaging dictionary, and
					// looks up packaging through StockService.RenvoyerConditionnementSelonCritere.
					busErr.Merge(InventaireRules.ModifierConditionnementEtGestStockLotSiNecessaire(stockResultat, fournisseur.FamArtUtilise(stockResultat.FamPdtId), fournisseur.DicoConditionnement, new Func<Guid, Guid, Guid, string, string, decimal, bool, BusinessResult<Guid?>>(StockService.RenvoyerConditionnementSelonCritere)));
					listeInventaireResultatExistant2.Add(stockResultat);
				}
				else
				{
					// This is the same adjustment as above, for a product that has no lines yet.
					// The product then gets a new single-line list.
					busErr.Merge(InventaireRules.ModifierConditionnementEtGestStockLotSiNecessaire(stockResultat, fournisseur.FamArtUtilise(stockResultat.FamPdtId), fournisseur.DicoConditionnement, new Func<Guid, Guid, Guid, string, string, decimal, bool, BusinessResult<Guid?>>(StockService.RenvoyerConditionnementSelonCritere)));
					fournisseur.DicoResultatParProduit.Add(stockResultat.ProduitId, new List<CalculStockResultat>
					{
						stockResultat
					});
				}
			}
			return busErr;
		}
		/// <summary>
		/// Adds a line for each catalogue product and filtered depot that has no stock line yet, so
		/// that products without movements still appear in the proposal. Products that the rules
		/// treat as wine or alcohol at end of production are skipped.
		/// </summary>
		private static BusinessResult ChargerListeCalculStockResultatSupplementaire(CalculStockOptions options, FournisseurPropositionInventaire fournisseur)
		{
			BusinessResult colBusErr = new BusinessResult();
			// Loads the product catalogue that matches the article type, product, ERP, vat and
			// lees filters. Any errors go into colBusErr, which is the value this method returns.
			List<CalculStockResultat> listeProduits = InventaireDAL.ChargerListeProduits(options.Filtres.TypeArticles, options.Filtres.Produits, options.Filtres.ModeERP, options.Filtres.ModeCuve, options.Filtres.EstConcerneBourbes, colBusErr);
			using (List<Guid>.Enumerator enumerator = options.Filtres.Depots.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Guid depotId = enumerator.Current;
					using (List<CalculStockResultat>.Enumerator enumerator2 = listeProduits.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							CalculStockResultat entry = enumerator2.Current;
							if (!InventaireRules.EstVinAlcFinProduction(entry, fournisseur))
							{
								List<CalculStockResultat> listeStockProduit;
								// A line is added when the product has no list at all
								// (listeStockProduit stays null) or when its list has no line for
								// this depot. For example, with depots D1 and D2 and no stock: D1
								// creates the product entry, and D2 then finds that list without a
								// D2 line and appends to it.
								if (!fournisseur.DicoResultatParProduit.TryGetValue(entry.ProduitId, out listeStockProduit) || !listeStockProduit.Exists((CalculStockResultat res) => GuidHelper.IsEqual(res.ProduitId, entry.ProduitId) && GuidHelper.IsEqual(res.DepotId, depotId)))
								{
									InventaireServices.AjouterLigneCalculStockResultatSupplementaire(entry, listeStockProduit, options, depotId, fournisseur);
								}
							}
						}
					}
				}
			}
			return colBusErr;
		}
		/// <summary>
		/// Builds a proposal line from a catalogue product, reusing its identity and quantity
		/// fields for the given depot. The line goes into the product's existing list, or into a
		/// new dictionary entry when listeStockProduit is null.
		/// </summary>
		private static void AjouterLigneCalculStockResultatSupplementaire(CalculStockResultat resultat, List<CalculStockResultat> listeStockProduit, CalculStockOptions options, Guid depotId, FournisseurPropositionInventaire fournisseur)
		{
			CalculStockResultat calculStockResultatSupplementaire = new CalculStockResultat
			{
				SocieteId = options.Filtres.Societes[0],
				DepotId = depotId,
				ProduitId = resultat.ProduitId,
				FamPdtId = resultat.FamPdtId,
				VinAlcId = resultat.VinAlcId,
				TypeVinAlcId = resultat.TypeVinAlcId,
				CondiId = resultat.CondiId,
				CuveeId = resultat.CuveeId,
				MillesimeId = resultat.MillesimeId,
				UniteStockId = resultat.UniteStockId,
				EmbalProduitId = resultat.EmbalProduitId,
				QtStockFin = resultat.QtStockFin,
				VolStockFin = resultat.VolStockFin,
				Degre = resultat.Degre,
				Centilisation = resultat.Centilisation,
				QtColis = resultat.QtColis,
				CondiLoge = resultat.CondiLoge,
				VolAlcPurStockFin = resultat.VolAlcPurStockFin,
				GestionStockLot = resultat.GestionStockLot,
				EstMillesime = resultat.EstMillesime,
				Visibilite = resultat.Visibilite
			};
			// The taxable category comes from the product when it has one. Otherwise it is derived
			// from the capsule colour when a colour is set, and stays empty when neither is
			// available.
			if (!string.IsNullOrEmpty(resultat.CategPdtImposable))
			{
				calculStockResultatSupplementaire.CategPdtImposable = resultat.CategPdtImposable;
			}
			else
			{
				if (string.IsNullOrEmpty(calculStockResultatSupplementaire.CategPdtImposable) && !string.IsNullOrEmpty(resultat.CouleurCapsuleId))
				{
					calculStockResultatSupplementaire.CategPdtImposable = CapsuleRules.RenvoyerCategPdtImposableCapsule(resultat.CouleurCapsuleId);
				}
			}
			// The line takes the first detention-right filter when there is one, and the suspended
			// code otherwise.
			if (options.Filtres.DetentionsDroit.Count > 0)
			{
				calculStockResultatSupplementaire.DetentionDroitId = options.Filtres.DetentionsDroit[0];
			}
			else
			{
				calculStockResultatSupplementaire.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
			}
			// Extra lines always get the "none" fiscal storage state, because they have no storage
			// of their own.
			calculStockResultatSupplementaire.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
			if (listeStockProduit != null)
			{
				listeStockProduit.Add(calculStockResultatSupplementaire);
				return;
			}
			fournisseur.DicoResultatParProduit.Add(calculStockResultatSupplementaire.ProduitId, new List<CalculStockResultat>
			{
				calculStockResultatSupplementaire
			});
		}
		/// <summary>
		/// Sets theoretical and inventory PMPA on each detail line, but only when stock valuation
		/// is enabled in fournisseur.ParamStock, which must therefore be loaded.
		/// </summary>
		private static BusinessResult ValoriserPmpa(List<InventaireDetail> listeInventaireDetail, bool valorisationPmpa, FournisseurPropositionInventaire fournisseur)
		{
			BusinessResult businessResult = new BusinessResult();
			if (fournisseur.ParamStock.ValorisationStock)
			{
				PmpaService pmpaService = new PmpaService();
				// When a full valuation is requested, ValoriserStock is called repeatedly until it
				// reports completion or an error is merged. A result that never finishes keeps
				// this loop running.
				if (valorisationPmpa)
				{
					BusinessResult<ValorisationResult> valorisationResult = pmpaService.ValoriserStock();
					businessResult.Merge(valorisationResult);
					while (businessResult.IsSuccess && !valorisationResult.Value.EstTermine)
					{
						valorisationResult = pmpaService.ValoriserStock();
						businessResult.Merge(valorisationResult);
					}
				}
				if (businessResult.IsSuccess)
				{
					// The HashSet collects each product once, so the product list is completed
					// with one call even when many lines share a product.
					HashSet<Guid> colProduitId = new HashSet<Guid>();
					foreach (InventaireDetail inventaireDetail in listeInventaireDetail)
					{
						colProduitId.Add(inventaireDetail.ProduitId);
					}
					businessResult.Merge(pmpaService.CompleterListeProduit(colProduitId.ToList<Guid>()));
					foreach (InventaireDetail invDetail in listeInventaireDetail)
					{
						// After the first failure, the remaining lines are left without PMPA.
						if (businessResult.IsSuccess)
						{
							BusinessResult br;
							double pmpa = pmpaService.DonnerPMPAPourInventaireDetail(invDetail, out br);
							if (!br.IsSuccess)
							{
								businessResult.Merge(br);
							}
							else
							{
								// Both fields get the same value, so the inventory PMPA starts
								// equal to the theoretical one.
								invDetail.PmpaTheorique = new double?(pmpa);
								invDetail.PmpaInventaire = new double?(pmpa);
							}
						}
					}
				}
			}
			return businessResult;
		}
		/// <summary>
		/// Creates and fills the shared provider. The loads run in this order: stock parameters,
		/// products not managed in stock, existing inventory lines, wine and alcohol data (for that
		/// article type only), packaging, then product families. The method returns at the first
		/// load that fails, so a failed result may hold a partly filled Value.
		/// </summary>
		private static BusinessResult<FournisseurPropositionInventaire> ChargerFournisseurPropositionInventaire(CalculStockOptions options, Guid? idInvEnCours)
		{
			BusinessResult<FournisseurPropositionInventaire> fournisseur = new BusinessResult<FournisseurPropositionInventaire>
			{
				Value = new FournisseurPropositionInventaire()
			};
			// The DAL writes its errors directly into fournisseur, so IsSuccess can be checked
			// right after each call.
			ParamStock paramStock = ParamStockDAL.ChargerParamStock(fournisseur);
			if (!fournisseur.IsSuccess)
			{
				return fournisseur;
			}
			fournisseur.Value.ParamStock = paramStock;
			List<Guid> dicoProduitIdNonGereEnStock = StockDAL.DonnerListeProduitIdNonGereEnStock(fournisseur);
			if (!fournisseur.IsSuccess)
			{
				return fournisseur;
			}
			fournisseur.Value.ListeProduitIdNonGereEnStock.AddRange(dicoProduitIdNonGereEnStock);
			Guid societeId = options.Filtres.Societes[0];
			string detentionDroitId = (options.Filtres.DetentionsDroit.Count > 0) ? options.Filtres.DetentionsDroit[0] : null;
			// Existing lines are loaded only when an inventory already exists for the same date,
			// article type, detention right, company and depots. idInvEnCours is passed through to
			// that check.
			if (InventaireDAL.ExisteInventaire(idInvEnCours, null, options.Filtres.DtFin, options.Filtres.TypeArticles, detentionDroitId, societeId, options.Filtres.Depots, fournisseur))
			{
				BusinessResult<List<InventaireDetail>> idInvExistant = InventaireServices.ChargerListeInventaireDetailExistant(options, idInvEnCours);
				fournisseur.Merge(idInvExistant);
				if (!fournisseur.IsSuccess)
				{
					return fournisseur;
				}
				if (idInvExistant.Value.Count > 0)
				{
					fournisseur.Value.ListeDetailExistant.AddRange(idInvExistant.Value);
					// Lines from existing inventories are kept and a warning is added, rather than
					// an error, so the proposal can still be built.
					fournisseur.AddWarning(BusinessErrorKindsGestionCom.Inventaire.AvertExclusionLignesDejaExistantes, BusinessErrorResGestionCom.Inventaire.AvertExclusionLignesDejaExistantes, new object[0]);
				}
			}
			BusinessResult businessResult;
			if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.VinsAlcool)
			{
				List<Lanlavik.GC.ComptaMat.Parametre.VinAlc> listVinAlc = new VinAlcService().ChargerListeVinAlc(out businessResult);
				fournisseur.Merge(businessResult);
				if (!fournisseur.IsSuccess)
				{
					return fournisseur;
				}
				foreach (Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc in listVinAlc)
				{
					// Dictionary.Add throws on a repeated Id, so each loaded list is expected to
					// have unique Ids. The same holds for packaging, product families and lots
					// below.
					fournisseur.Value.DicoVinAlc.Add(vinAlc.Id, vinAlc);
				}
				List<DepotSociete> listeDepotSociete = new DepotService().ChargerListeDepotsSocietes(out businessResult);
				fournisseur.Merge(businessResult);
				if (!fournisseur.IsSuccess)
				{
					return fournisseur;
				}
				// The depots are copied into the provider before the next call, which removes
				// entries from listeDepotSociete. That removal does not affect the provider's
				// list.
				fournisseur.Value.ListeDepotSociete.AddRange(listeDepotSociete);
				BusinessResult<Dictionary<Guid, DateTime?>> br = InventaireServices.ChargerListeDepotDtFinProduction(options, listeDepotSociete);
				fournisseur.Merge(br);
				if (!fournisseur.IsSuccess)
				{
					return fournisseur;
				}
			}
			List<Lanlavik.GC.GestionCom.Produits.Conditionnement> listConditionnement = new ProduitService().ChargerListeConditionnement(out businessResult);
			fournisseur.Merge(businessResult);
			if (fournisseur.IsSuccess)
			{
				foreach (Lanlavik.GC.GestionCom.Produits.Conditionnement conditionnement in listConditionnement)
				{
					fournisseur.Value.DicoConditionnement.Add(conditionnement.Id, conditionnement);
				}
			}
			else
			{
				return fournisseur;
			}
			List<FamArt> listFamArt = new FamArtService().ChargerListe(out businessResult);
			fournisseur.Merge(businessResult);
			if (fournisseur.IsSuccess)
			{
				foreach (FamArt famArt in listFamArt)
				{
					fournisseur.Value.DicoFamArt.Add(famArt.Id, famArt);
				}
			}
			return fournisseur;
		}
		/// <summary>
		/// Maps each filtered depot to its fiscal entity. Only the first company's entities are
		/// considered. Depots with no entity, or whose entity is not among that company's entities,
		/// are left out.
		/// </summary>
		private static BusinessResult<Dictionary<Guid, EntrFisc>> ChargerDicoEntrFiscParDepot(CalculStockOptions options)
		{
			BusinessResult<Dictionary<Guid, EntrFisc>> businessResult = new BusinessResult<Dictionary<Guid, EntrFisc>>
			{
				Value = new Dictionary<Guid, EntrFisc>()
			};
			DepotService depotService = new DepotService();
			EntrFiscService entrFiscService = new EntrFiscService();
			BusinessResult brDepots;
			List<DepotSociete> listeDepotSociete = depotService.ChargerListeDepotsSocietes(out brDepots);
			businessResult.Merge(brDepots);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			BusinessResult brEntrFisc;
			List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> listeEntrFisc = entrFiscService.ChargerListeEntrFiscPourSociete(options.Filtres.Societes[0], out brEntrFisc);
			businessResult.Merge(brEntrFisc);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			foreach (DepotSociete depotSociete in from ds in listeDepotSociete
			where options.Filtres.Depots.IndexOf(ds.DepotId) != -1 && !GuidHelper.IsNullOrEmpty(ds.EntrFiscId)
			select ds)
			{
				EntrFisc entrFisc = listeEntrFisc.FirstOrDefault((Lanlavik.GC.ComptaMat.Parametre.EntrFisc e) => GuidHelper.IsEqual(e.Id, depotSociete.EntrFiscId));
				// The first row per depot is kept, so a depot listed for several companies is
				// mapped only once.
				if (entrFisc != null && !businessResult.Value.ContainsKey(depotSociete.DepotId))
				{
					businessResult.Value.Add(depotSociete.DepotId, entrFisc);
				}
			}
			return businessResult;
		}
		/// <summary>
		/// Loads every lot referenced by the current proposal lines into fournisseur.DicoLot with
		/// one service call, so it must run after DicoResultatParProduit is filled. The HashSet
		/// removes repeated lot ids.
		/// </summary>
		private static BusinessResult ChargerDicoLot(FournisseurPropositionInventaire fournisseur)
		{
			BusinessResult busResult = new BusinessResult();
			HashSet<Guid> colStockLotLogeId = new HashSet<Guid>();
			foreach (KeyValuePair<Guid, List<CalculStockResultat>> resultParProdItem in fournisseur.DicoResultatParProduit)
			{
				foreach (CalculStockResultat resultat in resultParProdItem.Value)
				{
					if (!GuidHelper.IsNullOrEmpty(resultat.LotId))
					{
						colStockLotLogeId.Add(resultat.LotId.Value);
					}
				}
			}
			BusinessResult<List<Lot>> investigLot = new LotService().ChargerListeLotsParLotId(colStockLotLogeId.ToList<Guid>());
			busResult.Merge(investigLot);
			if (busResult.IsSuccess)
			{
				foreach (Lot investigStockLoge in investigLot.Value)
				{
					fournisseur.DicoLot.Add(investigStockLoge.Id, investigStockLoge);
				}
			}
			return busResult;
		}
		/// <summary>
		/// Loads the inventory detail lines already recorded for the date, article type, first
		/// company, depots and first detention right (null when none), passing idInvEnCours
		/// through. DAL errors are written into the returned result.
		/// </summary>
		private static BusinessResult<List<InventaireDetail>> ChargerListeInventaireDetailExistant(CalculStockOptions options, Guid? idInvEnCours)
		{
			BusinessResult<List<InventaireDetail>> idInvExistant = new BusinessResult<List<InventaireDetail>>();
			string detentionDroitId = (options.Filtres.DetentionsDroit.Count > 0) ? options.Filtres.DetentionsDroit[0] : null;
			idInvExistant.Value = InventaireDAL.DonnerListeInventaireDetail(options.Filtres.DtFin, options.Filtres.TypeArticles, options.Filtres.Societes[0], options.Filtres.Depots, detentionDroitId, idInvEnCours, idInvExistant);
			return idInvExistant;
		}
		/// <summary>
		/// Works out, for each filtered depot with a fiscal entity, the date from
		/// DRMRules.DtFinProductionInterdite. A depot gets no entry when its entity has no matching
		/// exercise. The call also removes depots outside the filter or without an entity from the
		/// caller's list.
		/// </summary>
		private static BusinessResult<Dictionary<Guid, DateTime?>> ChargerListeDepotDtFinProduction(CalculStockOptions options, List<DepotSociete> listeDepotSociete)
		{
			BusinessResult<Dictionary<Guid, DateTime?>> br = new BusinessResult<Dictionary<Guid, DateTime?>>
			{
				Value = new Dictionary<Guid, DateTime?>()
			};
			// When no depot qualifies, an empty dictionary is returned and the list is left
			// unchanged.
			if (listeDepotSociete.Any((DepotSociete ds) => options.Filtres.Depots.IndexOf(ds.DepotId) != -1 && !GuidHelper.IsNullOrEmpty(ds.EntrFiscId)))
			{
				listeDepotSociete.RemoveAll((DepotSociete ds) => options.Filtres.Depots.IndexOf(ds.DepotId) == -1 || GuidHelper.IsNullOrEmpty(ds.EntrFiscId));
				BusinessResult<List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>> buslistEntrFisc = InventaireServices.ChargerListeEntrFisc(listeDepotSociete);
				br.Merge(buslistEntrFisc);
				if (!br.IsSuccess)
				{
					return br;
				}
				BusinessResult<List<Lanlavik.GC.Common.ExoComptaSocie>> buslistExoComptaSocie = InventaireServices.ChargerListeExoComptaSocie(buslistEntrFisc.Value, listeDepotSociete, options);
				br.Merge(buslistExoComptaSocie);
				if (!br.IsSuccess)
				{
					return br;
				}
				using (List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>.Enumerator enumerator = buslistEntrFisc.Value.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = enumerator.Current;
						// The exercise is matched by the entity's company, so entities that are
						// not on an accounting exercise find no exercise and are skipped.
						Lanlavik.GC.Common.ExoComptaSocie exoComptaSocie = buslistExoComptaSocie.Value.Find((Lanlavik.GC.Common.ExoComptaSocie ex) => GuidHelper.IsEqual(ex.SocieteId, entrFisc.SocieteId));
						if (exoComptaSocie != null)
						{
							DateTime? ret = DRMRules.DtFinProductionInterdite(entrFisc, ExoComptaMatRules.TransformerExoComptaSocie(exoComptaSocie), options.Filtres.DtFin);
							// A depot already in the dictionary is not added again, which avoids a
							// duplicate-key exception.
							using (List<DepotSociete>.Enumerator enumerator2 = listeDepotSociete.FindAll((DepotSociete ds) => GuidHelper.IsEqual(ds.EntrFiscId, entrFisc.Id) && !br.Value.ContainsKey(ds.DepotId)).GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									DepotSociete depotSociete = enumerator2.Current;
									br.Value.Add(depotSociete.DepotId, ret);
								}
							}
						}
					}
				}
			}
			return br;
		}
		/// <summary>
		/// Loads each distinct fiscal entity referenced by the depots, one service call per entity,
		/// and stops at the first failure. It reads EntrFiscId.Value, which relies on depots
		/// without an entity having been removed beforehand.
		/// </summary>
		private static BusinessResult<List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>> ChargerListeEntrFisc(List<DepotSociete> listeDepotSociete)
		{
			BusinessResult<List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>> result = new BusinessResult<List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>>
			{
				Value = new List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>()
			};
			using (List<DepotSociete>.Enumerator enumerator = listeDepotSociete.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DepotSociete depotSociete = enumerator.Current;
					if (!result.Value.Any((Lanlavik.GC.ComptaMat.Parametre.EntrFisc e) => GuidHelper.IsEqual(e.Id, depotSociete.EntrFiscId)))
					{
						BusinessResult br;
						Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = new EntrFiscService().ChargerEntrFiscParId(depotSociete.EntrFiscId.Value, out br);
						result.Merge(br);
						if (!result.IsSuccess)
						{
							break;
						}
						if (entrFisc != null)
						{
							result.Value.Add(entrFisc);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Builds a company exercise only for fiscal entities whose campaign periodicity puts
		/// material accounting on the accounting exercise. Other entities contribute nothing.
		/// </summary>
		private static BusinessResult<List<Lanlavik.GC.Common.ExoComptaSocie>> ChargerListeExoComptaSocie(List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> listeEntrFisc, List<DepotSociete> listeDepotSociete, CalculStockOptions options)
		{
			BusinessResult<List<Lanlavik.GC.Common.ExoComptaSocie>> result = new BusinessResult<List<Lanlavik.GC.Common.ExoComptaSocie>>
			{
				Value = new List<Lanlavik.GC.Common.ExoComptaSocie>()
			};
			if (listeEntrFisc.Any((Lanlavik.GC.ComptaMat.Parametre.EntrFisc e) => DRMRules.ComptaMatSurExoCompta(e.PeriodiciteCampagne)))
			{
				ExerciceService exoService = new ExerciceService();
				using (List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>.Enumerator enumerator = listeEntrFisc.FindAll((Lanlavik.GC.ComptaMat.Parametre.EntrFisc e) => DRMRules.ComptaMatSurExoCompta(e.PeriodiciteCampagne)).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = enumerator.Current;
						BusinessResult br;
						// The company comes from the first depot linked to the entity, and the
						// exercise is the one following the end-date filter. When none exists, no
						// entry is added.
						Exercice exo = exoService.DonnerExerciceSuivantDate(options.Filtres.DtFin, listeDepotSociete.Find((DepotSociete e) => GuidHelper.IsEqual(e.EntrFiscId, entrFisc.Id)).SocieteId, out br);
						result.Merge(br);
						if (!result.IsSuccess)
						{
							break;
						}
						if (exo != null)
						{
							Lanlavik.GC.Common.ExoComptaSocie exoComptaSocie = new Lanlavik.GC.Common.ExoComptaSocie
							{
								DtDebut = exo.DtDebut,
								DtFin = exo.DtFin,
								SocieteId = exo.SocieteId
							};
							result.Value.Add(exoComptaSocie);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Deletion is blocked only for a wine and alcohol inventory that has a later inventory in
		/// another fiscal state. Every other article type returns true, and DAL errors are reported
		/// through br.
		/// </summary>
		public bool EstPossibleSupprimerInventaire(Inventaire inventaire, out BusinessResult br)
		{
			br = new BusinessResult();
			bool result = true;
			if (inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.VinsAlcool && InventaireDAL.ExisteInventaireVAPosterieurAutreEtatFiscal(inventaire, br))
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Delegates to the DAL, which reports its errors in businessResult. idMvtStockExclu is
		/// passed through unchanged.
		/// </summary>
		public bool ExisteInventairePosterieur(DateTime date, Guid societeId, Guid? idMvtStockExclu, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			return InventaireDAL.ExisteInventairePosterieur(date, societeId, idMvtStockExclu, businessResult);
		}
	}
}
