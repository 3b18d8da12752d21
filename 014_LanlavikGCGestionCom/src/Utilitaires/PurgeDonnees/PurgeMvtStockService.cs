/*
 * Purges stock movement history up to a cutoff date for one company and generates inventories
 * dated the day after the cutoff. PurgerHistorique runs the steps in a fixed order and returns at
 * the first failure. It loads the undeletable movements and their lines, builds up to three
 * inventories per company depot from theoretical stock that leaves out those lines, and turns each
 * inventory into a stock movement. It then purges movement lines, movements and
 * material-accounting entries, and only after that saves the new inventories and movements.
 * Progress goes into the shared TreatmentReport, and each report call replaces its information
 * collection. Products whose lines failed lot or stock-unit checks are carried from movement
 * generation into the line purge.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using static Lanlavik.GC.GestionCom.Stock.StockCst;
using TypeEditionEnum = Lanlavik.GC.Common.TypeEditionEnum;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;

/// <summary>
/// Holds no fields, and helper services are created inside each call. Apart from the three
/// interface methods, every member is static, so nothing carries over between calls.
/// </summary>
public class PurgeMvtStockService : ServiceBase, IPurgeMvtStockService, IPurgeConcept
{
	/// <summary>
	/// Every load and purge call receives dtSuppression plus one day, which is also the date given
	/// to the generated inventories. The returned Value is the count from the material-accounting
	/// purge, and that purge is given the count returned by the movement-line purge.
	/// </summary>
	public BusinessResult<int> PurgerHistorique(DateTime dtSuppression, Guid entrepriseId, ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport)
	{
		BusinessResult<int> businessResult = new BusinessResult<int>();
		businessResult.Merge(EnregistrerAvancement(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockComptaMat, 0));
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		// This id set is used by every later step: its lines are subtracted from theoretical
		// quantities, and the set is passed to both movement purge calls.
		BusinessResult<HashSet<Guid>> businessResult2 = MvtStockService.ChargerListeMvtStockIdNonSupprimable(dtSuppression.AddDays(1.0), entrepriseId);
		businessResult.Merge(businessResult2);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		BusinessResult<List<MvtStockDetail>> businessResult3 = MvtStockService.ChargerListeMvtStockDetailPourListeMvtStockId(businessResult2.Value);
		businessResult.Merge(businessResult3);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		BusinessResult<List<Inventaire>> businessResult4 = GenererListeInventaireHistorique(dtSuppression, entrepriseId, businessResult3.Value, treatmentReport);
		businessResult.Merge(businessResult4);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		// listeProduitIdAIgnorer is still null when no inventory hit a lot or stock-unit error,
		// and it is passed on in that state.
		BusinessResult<List<Tuple<Inventaire, MvtStock, FournisseurInventaire>>> businessResult5 = GenererMvtStockPourListeInventaire(businessResult4.Value, exoComptaSociete, treatmentReport, out var listeProduitIdAIgnorer);
		businessResult.Merge(businessResult5);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		BusinessResult<int> businessResult6 = MvtStockService.PurgerHistoriqueMvtStockDetail(dtSuppression.AddDays(1.0), entrepriseId, treatmentReport, listeProduitIdAIgnorer, businessResult2.Value);
		businessResult.Merge(businessResult6);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Merge(MvtStockService.PurgerHistoriqueMvtStock(dtSuppression.AddDays(1.0), businessResult2.Value));
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		BusinessResult<int> businessResult7 = PurgeMvtComptaMatService.PurgerHistorique(dtSuppression.AddDays(1.0), entrepriseId, treatmentReport, businessResult6.Value);
		businessResult.Merge(businessResult7);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		// Value is set before saving, so a save failure still leaves the purge count in the result
		// alongside the error.
		businessResult.Value = businessResult7.Value;
		// Saving runs after the three purges, so the new inventories and movements do not exist in
		// storage while those purges run.
		businessResult.Merge(EnregistrerListeInventaireEtMvtStock(businessResult5.Value, treatmentReport));
		return businessResult;
	}

	/// <summary>
	/// Converts each inventory into a stock movement and keeps the triple of inventory, movement
	/// and data provider. An inventory is kept only when the conversion leaves a successful result
	/// and at least one movement line. Progress counts kept inventories and is then forced to
	/// total/total; for example, with 5 inventories and one dropped, it reports 4/5 and then 5/5.
	/// </summary>
	private static BusinessResult<List<Tuple<Inventaire, MvtStock, FournisseurInventaire>>> GenererMvtStockPourListeInventaire(List<Inventaire> listeInventaire, ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport, out HashSet<Guid> listeProduitIdAIgnorer)
	{
		BusinessResult<List<Tuple<Inventaire, MvtStock, FournisseurInventaire>>> businessResult = new BusinessResult<List<Tuple<Inventaire, MvtStock, FournisseurInventaire>>>();
		businessResult.Value = new List<Tuple<Inventaire, MvtStock, FournisseurInventaire>>();
		listeProduitIdAIgnorer = null;
		businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenMvtStock, 0, listeInventaire.Count));
		foreach (Inventaire item in listeInventaire)
		{
			// A failure while filling the provider returns at once with the triples built so far
			// and the error.
			FournisseurInventaire fournisseurDonnees = InventaireServices.RenseignerFournisseurDonnees(item, exoComptaSociete, businessResult);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			// The provider is marked as a purge context before conversion, so the conversion and
			// the later accounting step see it that way.
			fournisseurDonnees.ContextePurge = true;
			if (businessResult.IsSuccess)
			{
				MvtStock mvtStock = InventaireTransformation.InventaireVersMvtStock(item, fournisseurDonnees, businessResult);
				// Lot and stock-unit errors are cleared from businessResult by
				// TraiterErreursEventuelles, so the inventory can still be kept. Any other error
				// stops the loop on the next pass. Each failing inventory adds to the ignore set.
				if (!businessResult.IsSuccess)
				{
					// The set is created on the first failing inventory and then grows by union
					// across inventories.
					listeProduitIdAIgnorer = listeProduitIdAIgnorer ?? new HashSet<Guid>();
					listeProduitIdAIgnorer.UnionWith(TraiterErreursEventuelles(item.Details, mvtStock.MvtStockDetail, businessResult));
				}
				if (businessResult.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail.Any())
				{
					businessResult.Value.Add(new Tuple<Inventaire, MvtStock, FournisseurInventaire>(item, mvtStock, fournisseurDonnees));
					businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenMvtStock, businessResult.Value.Count, listeInventaire.Count));
				}
			}
		}
		businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenMvtStock, listeInventaire.Count, listeInventaire.Count));
		return businessResult;
	}

	/// <summary>
	/// Builds inventories for every depot linked to the company and concatenates them. ParamStock,
	/// all depots and all depot-company links are loaded once up front, and any load error returns
	/// before generation starts. A failure on one depot stops the loop, and the inventories
	/// gathered so far stay in Value alongside the error.
	/// </summary>
	private static BusinessResult<List<Inventaire>> GenererListeInventaireHistorique(DateTime dtSuppression, Guid entrepriseId, List<MvtStockDetail> listeMvtStockDetailAIgnorer, TreatmentReport treatmentReport)
	{
		BusinessResult<List<Inventaire>> businessResult = new BusinessResult<List<Inventaire>>();
		businessResult.Value = new List<Inventaire>();
		DepotService depotService = new DepotService();
		ParamStockService paramStockService = new ParamStockService();
		ParamStock paramStock = paramStockService.ChargerParamStock(out var businessResult2);
		businessResult.Merge(businessResult2);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		List<Depot> listeDepot = depotService.ChargerListeDepots(out var businessResult3);
		businessResult.Merge(businessResult3);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		List<DepotSociete> listeDepotSociete = new DepotService().ChargerListeDepotsSocietes(out var businessResult4);
		businessResult.Merge(businessResult4);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		// Starts at three inventories per loaded depot, and each empty inventory lowers it by one;
		// for example, 4 depots give 12, and two empty inventories bring it to 10.
		int nbrInventaireMax = listeDepot.Count * 3;
		int nbrInventaireGenere = 0;
		businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, 0, nbrInventaireMax));
		foreach (DepotSociete depotSociete in listeDepotSociete.Where((DepotSociete ds) => entrepriseId.IsEqual(ds.SocieteId)))
		{
			// First throws if a company link names a depot that is not in listeDepot.
			Depot depot = listeDepot.First((Depot d) => d.Id.IsEqual(depotSociete.DepotId));
			BusinessResult<List<Inventaire>> businessResult5 = GenererListeInventaireSurDepot(treatmentReport, depot, entrepriseId, dtSuppression, paramStock, listeMvtStockDetailAIgnorer, ref nbrInventaireMax, ref nbrInventaireGenere);
			businessResult.Merge(businessResult5);
			if (!businessResult.IsSuccess)
			{
				break;
			}
			businessResult.Value.AddRange(businessResult5.Value);
		}
		// On success the final progress is reported as the generated count over itself, for
		// example 7/7.
		if (businessResult.IsSuccess)
		{
			businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, businessResult.Value.Count, businessResult.Value.Count));
		}
		return businessResult;
	}

	/// <summary>
	/// Builds three inventories for one depot: normal articles with suspended duty, normal articles
	/// with acquitted duty, and articles in transformation. Each inventory is kept only if
	/// AjouterInventaireDetail gives it lines. The counters are passed by reference and shared
	/// across depots: each kept inventory raises nbrInventaireGenere and reports progress, and each
	/// empty one lowers nbrInventaireMax.
	/// </summary>
	private static BusinessResult<List<Inventaire>> GenererListeInventaireSurDepot(TreatmentReport treatmentReport, Depot depot, Guid entrepriseId, DateTime dtSuppression, ParamStock paramStock, List<MvtStockDetail> listeMvtStockDetailAIgnorer, ref int nbrInventaireMax, ref int nbrInventaireGenere)
	{
		BusinessResult<List<Inventaire>> businessResult = new BusinessResult<List<Inventaire>>
		{
			Value = new List<Inventaire>()
		};
		ParamStockService paramStockService = new ParamStockService();
		// The piece number is requested before the lines are known, so it is requested even for an
		// inventory that ends up empty and is dropped.
		Inventaire inventaire = new Inventaire
		{
			Id = Guid.NewGuid(),
			Dt = dtSuppression.AddDays(1.0),
			Commentaire = PurgeHistoriqueRules.DonnerCommentaireInventaire(depot.Code, StockTypeArticleEnum.Normal, DetentionDroitCode.Suspendu),
			TypeInventaireId = TypeInventaireEnum.InventaireAReintegrer,
			TypeArtInventaireId = StockTypeArticleEnum.Normal,
			DepotsId = new List<Guid> { depot.Id },
			DetentionDroitId = DetentionDroitCode.Suspendu,
			NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(0, out var businessResultNrPiece),
			SocieteId = entrepriseId,
			TypeEdition = TypeEditionEnum.InventaireAReintegrer
		};
		businessResult.Merge(businessResultNrPiece);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Merge(AjouterInventaireDetail(inventaire, paramStock, listeMvtStockDetailAIgnorer));
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		if (inventaire.Details.Count > 0)
		{
			businessResult.Value.Add(inventaire);
			nbrInventaireGenere++;
			businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, nbrInventaireGenere, nbrInventaireMax));
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
		}
		else
		{
			nbrInventaireMax--;
		}
		// Unlike the other two inventories, this one leaves TypeEdition unset.
		Inventaire inventaire2 = new Inventaire
		{
			Id = Guid.NewGuid(),
			Dt = dtSuppression.AddDays(1.0),
			Commentaire = PurgeHistoriqueRules.DonnerCommentaireInventaire(depot.Code, StockTypeArticleEnum.Normal, DetentionDroitCode.Acquitte),
			TypeInventaireId = TypeInventaireEnum.InventaireAReintegrer,
			TypeArtInventaireId = StockTypeArticleEnum.Normal,
			DepotsId = new List<Guid> { depot.Id },
			DetentionDroitId = DetentionDroitCode.Acquitte,
			NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(0, out var businessResultNrPiece2),
			SocieteId = entrepriseId
		};
		businessResult.Merge(businessResultNrPiece2);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Merge(AjouterInventaireDetail(inventaire2, paramStock, listeMvtStockDetailAIgnorer));
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		if (inventaire2.Details.Count > 0)
		{
			businessResult.Value.Add(inventaire2);
			nbrInventaireGenere++;
			businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, nbrInventaireGenere, nbrInventaireMax));
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
		}
		else
		{
			nbrInventaireMax--;
		}
		// This inventory uses the theoretical depot-physical type and passes an empty detention
		// code to the comment, while DetentionDroitId is still Suspendu.
		Inventaire inventaire3 = new Inventaire
		{
			Id = Guid.NewGuid(),
			Dt = dtSuppression.AddDays(1.0),
			Commentaire = PurgeHistoriqueRules.DonnerCommentaireInventaire(depot.Code, StockTypeArticleEnum.EnTransformation, string.Empty),
			TypeInventaireId = TypeInventaireEnum.InventaireTheoriqueDepotPhysique,
			TypeArtInventaireId = StockTypeArticleEnum.EnTransformation,
			DepotsId = new List<Guid> { depot.Id },
			DetentionDroitId = DetentionDroitCode.Suspendu,
			NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(0, out var businessResultNrPiece3),
			SocieteId = entrepriseId,
			TypeEdition = TypeEditionEnum.InventaireAReintegrer
		};
		businessResult.Merge(businessResultNrPiece3);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Merge(AjouterInventaireDetail(inventaire3, paramStock, listeMvtStockDetailAIgnorer));
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		if (businessResult.IsSuccess && inventaire3.Details.Count > 0)
		{
			businessResult.Value.Add(inventaire3);
			nbrInventaireGenere++;
			// The progress result is merged and returned without a separate check, because nothing
			// follows it.
			businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, nbrInventaireGenere, nbrInventaireMax));
			return businessResult;
		}
		nbrInventaireMax--;
		return businessResult;
	}

	/// <summary>
	/// Fills an inventory with the proposed lines computed from theoretical stock as of the
	/// inventory date. Each line gets its depot, packaging, product and container from per-call
	/// caches before MettreAJourInventaireDetail computes its quantities. The caches are local to
	/// this call, so lookups are shared only among the lines of one inventory.
	/// </summary>
	private static BusinessResult AjouterInventaireDetail(Inventaire inventaire, ParamStock paramStock, List<MvtStockDetail> listeMvtStockDetailAIgnorer)
	{
		BusinessResult<Inventaire> businessResult = new BusinessResult<Inventaire>();
		// The stock-computation options come from the inventory's own article type, date, company,
		// depots and duty status, plus the ParamStock flag.
		CalculStockOptions calculStockOptions = CalculStockRules.InitialiserPourInventaire(inventaire.TypeArtInventaireId, paramStock.StockPhyBtParFisca, inventaire.Dt, inventaire.SocieteId, inventaire.DepotsId, inventaire.DetentionDroitId);
		BusinessResult<List<InventaireDetail>> businessResult2 = new InventaireServices().ChargerPropositionInventaireDetail(inventaire.TypeInventaireId, calculStockOptions, Guid.NewGuid(), false);
		businessResult.Merge(businessResult2);
		BusinessResult<Depot> businessResult3 = null;
		BusinessResult<Conditionnement> businessResult4 = null;
		BusinessResult<Produit> businessResult5 = null;
		BusinessResult<Emballage> businessResult6 = null;
		Dictionary<Guid, Depot> dictionary = new Dictionary<Guid, Depot>();
		Dictionary<Guid, Conditionnement> dictionary2 = new Dictionary<Guid, Conditionnement>();
		Dictionary<Guid, Produit> dictionary3 = new Dictionary<Guid, Produit>();
		Dictionary<Guid, Emballage> dictionary4 = new Dictionary<Guid, Emballage>();
		Depot depot = null;
		Conditionnement conditionnement = null;
		Produit produit = null;
		Emballage emballage = null;
		foreach (InventaireDetail item in businessResult2.Value)
		{
			businessResult3 = ChargerDepot(dictionary, item.DepotId);
			businessResult.Merge(businessResult3);
			// On a null depot or product lookup result, the variable keeps the previous line's
			// entity rather than being reset.
			if (businessResult.IsSuccess && businessResult3.Value != null)
			{
				depot = businessResult3.Value;
			}
			// Packaging and container are assigned even when the lookup returns null, so a line
			// without them gets null. MettreAJourInventaireDetail then falls back to zero or an
			// empty code.
			businessResult4 = ChargerConditionnement(dictionary2, item.CondiProduitId);
			businessResult.Merge(businessResult4);
			if (businessResult.IsSuccess)
			{
				conditionnement = businessResult4.Value;
			}
			businessResult5 = ChargerProduit(dictionary3, item.ProduitId);
			businessResult.Merge(businessResult5);
			if (businessResult.IsSuccess && businessResult5.Value != null)
			{
				produit = businessResult5.Value;
			}
			businessResult6 = ChargerEmballage(dictionary4, item.EmbalProduitId);
			businessResult.Merge(businessResult6);
			if (businessResult.IsSuccess)
			{
				emballage = businessResult6.Value;
			}
			if (businessResult.IsSuccess)
			{
				businessResult.Merge(MettreAJourInventaireDetail(item, paramStock, listeMvtStockDetailAIgnorer, produit, conditionnement, emballage, depot));
			}
			// The first error stops the loop, and no line at all is added to the inventory.
			if (!businessResult.IsSuccess)
			{
				break;
			}
		}
		if (businessResult.IsSuccess)
		{
			// Only lines flagged EstPriseEnCompte are added; MettreAJourInventaireDetail sets that
			// flag on each line it computes.
			inventaire.Details.AddRange(businessResult2.Value.Where((InventaireDetail detail) => detail.EstPriseEnCompte));
		}
		return businessResult;
	}

	/// <summary>
	/// Returns null without a lookup when the id is null. Otherwise it uses the cache and loads on
	/// a miss. A null load result is not cached, so it is reloaded for each line that names it.
	/// </summary>
	private static BusinessResult<Emballage> ChargerEmballage(Dictionary<Guid, Emballage> dicoEmballage, Guid? emballageId)
	{
		BusinessResult<Emballage> businessResult = new BusinessResult<Emballage>();
		ProduitService produitService = new ProduitService();
		Emballage value = null;
		if (businessResult.IsSuccess && emballageId.HasValue && !dicoEmballage.TryGetValue(emballageId.Value, out value))
		{
			value = produitService.ChargerEmballageParId(emballageId.Value, out var businessResult2);
			businessResult.Merge(businessResult2);
			if (businessResult.IsSuccess && value != null)
			{
				dicoEmballage.Add(emballageId.Value, value);
			}
		}
		businessResult.Value = value;
		return businessResult;
	}

	/// <summary>
	/// Looks up the cache first and loads on a miss. Only non-null products are cached.
	/// </summary>
	private static BusinessResult<Produit> ChargerProduit(Dictionary<Guid, Produit> dicoProduit, Guid produitId)
	{
		BusinessResult<Produit> businessResult = new BusinessResult<Produit>();
		ProduitService produitService = new ProduitService();
		Produit value = null;
		if (businessResult.IsSuccess && !dicoProduit.TryGetValue(produitId, out value))
		{
			value = produitService.ChargerProduitParId(produitId, out var businessResult2);
			businessResult.Merge(businessResult2);
			if (businessResult.IsSuccess && value != null)
			{
				dicoProduit.Add(produitId, value);
			}
		}
		businessResult.Value = value;
		return businessResult;
	}

	/// <summary>
	/// Same pattern as ChargerEmballage: a null id gives null without a lookup.
	/// </summary>
	private static BusinessResult<Conditionnement> ChargerConditionnement(Dictionary<Guid, Conditionnement> dicoConditionnement, Guid? conditionnementId)
	{
		BusinessResult<Conditionnement> businessResult = new BusinessResult<Conditionnement>();
		ProduitService produitService = new ProduitService();
		Conditionnement value = null;
		if (businessResult.IsSuccess && conditionnementId.HasValue && !dicoConditionnement.TryGetValue(conditionnementId.Value, out value))
		{
			value = produitService.ChargerConditionnementParId(conditionnementId.Value, out var businessResult2);
			businessResult.Merge(businessResult2);
			if (businessResult.IsSuccess && value != null)
			{
				dicoConditionnement.Add(conditionnementId.Value, value);
			}
		}
		businessResult.Value = value;
		return businessResult;
	}

	/// <summary>
	/// A loaded depot is cached under its own Id rather than under the requested key.
	/// </summary>
	private static BusinessResult<Depot> ChargerDepot(Dictionary<Guid, Depot> dicoDepot, Guid depotId)
	{
		BusinessResult<Depot> businessResult = new BusinessResult<Depot>();
		DepotService depotService = new DepotService();
		Depot value = null;
		if (businessResult.IsSuccess && !dicoDepot.TryGetValue(depotId, out value))
		{
			value = depotService.ChargerParId(depotId, out var businessResult2);
			businessResult.Merge(businessResult2);
			if (businessResult.IsSuccess && value != null)
			{
				dicoDepot.Add(value.Id, value);
			}
		}
		businessResult.Value = value;
		return businessResult;
	}

	/// <summary>
	/// The theoretical quantity excludes the undeletable movement lines. The volume is converted
	/// from the theoretical quantity, and pure-alcohol volume is derived from that volume and the theoretical
	/// degree, both treated as 0 when null. Missing packaging or container values default to zero
	/// or an empty code.
	/// </summary>
	private static BusinessResult MettreAJourInventaireDetail(InventaireDetail detail, ParamStock paramStock, List<MvtStockDetail> listeMvtStockDetailAIgnorer, Produit produit, Conditionnement conditionnement, Emballage emballage, Depot depot)
	{
		BusinessResult businessResult = new BusinessResult();
		// The family and wine/alcohol loaders are passed as delegates. The lodged flag is false
		// when there is no packaging, and the depot's location-management setting is passed too.
		BusinessResult<double> businessResult2 = PurgeHistoriqueRules.DonnerQuantiteConstateTheoriquePourListeMvtStockDetail(detail, listeMvtStockDetailAIgnorer, paramStock, produit, FamArtService.ChargerParId, VinAlcService.ChargerParId, conditionnement?.Loge ?? false, depot.GestionEmplacement);
		businessResult.Merge(businessResult2);
		if (businessResult.IsSuccess)
		{
			detail.QtTheorique = businessResult2.Value;
			detail.VolTheorique = StockRules.ConvQtStockVersVolume(businessResult2.Value, detail.UniteStockId, conditionnement?.Volume ?? 0m, conditionnement?.Code ?? string.Empty, emballage?.QtColis ?? 0.0, emballage?.Code ?? string.Empty, out var businessResult3);
			businessResult.Merge(businessResult3);
			// Runs even if the volume conversion failed; in that case the merged error makes
			// AjouterInventaireDetail stop and add no lines.
			detail.VolAlcPurTheorique = StockRules.ConvVolumeVersVolAlcPur(detail.VolTheorique.GetValueOrDefault(), detail.DegreTheorique.GetValueOrDefault());
			detail.EstPriseEnCompte = true;
		}
		return businessResult;
	}

	public BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId)
	{
		// Delegates to the shared purge logic with this purge's list of sub-concepts.
		return PurgeConceptBase.RegarderAvancement(concept, PurgeHistoriqueRules.ListeSousConceptPurgeMvtStock, treatmentId);
	}

	/// <summary>
	/// Saves each generated movement and inventory inside one data access session. Complete is
	/// called only when every triple succeeded; otherwise the using declaration disposes the
	/// session without it. The success check at the top of the loop stops at the first failed
	/// triple.
	/// </summary>
	private static BusinessResult EnregistrerListeInventaireEtMvtStock(List<Tuple<Inventaire, MvtStock, FournisseurInventaire>> listeCoupleInventaireEtStock, TreatmentReport treatmentReport)
	{
		BusinessResult businessResult = new BusinessResult();
		using GCDataAccessSession gCDataAccessSession = new GCDataAccessSession(businessResult, typeof(PurgeMvtStockService));
		businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockSauvInventaire, 0, listeCoupleInventaireEtStock.Count));
		int num = 0;
		foreach (Tuple<Inventaire, MvtStock, FournisseurInventaire> item in listeCoupleInventaireEtStock)
		{
			if (!businessResult.IsSuccess)
			{
				break;
			}
			// The movement is saved without updating stock. Its new id is needed to link the
			// inventory, so this save comes first.
			businessResult.Merge(MvtStockService.SauverMvtStockSansMAJStock(item.Item2, out var id));
			if (businessResult.IsSuccess)
			{
				item.Item1.MvtStockId = id;
				// The accounting entry is built from the inventory and its purge-context provider.
				// Linking and DRM assignment follow only when the entry comes back with a
				// non-empty id.
				BusinessResult<MvtComptaMat> businessResult2 = InventaireServices.GererEcrituresComptaMatPurge(item.Item1, item.Item3);
				businessResult.Merge(businessResult2);
				if (businessResult.IsSuccess && businessResult2.Value != null && !businessResult2.Value.Id.IsNullOrEmpty())
				{
					item.Item1.MvtComptaMatId = businessResult2.Value.Id;
					item.Item2.MvtComptaMatId = businessResult2.Value.Id;
					// The stored movement row gets the accounting id too, not only the in-memory
					// objects.
					MvtStockDAL.MAJMvtComptaMatId(id, businessResult2.Value.Id, businessResult);
					// The tax-entry id is taken from the entry's first detail; First throws if the
					// entry has no details.
					Guid entrFiscId = businessResult2.Value.Details.First().EntrFiscId;
					// The DRM is looked up for the first day of the inventory's month, so an
					// inventory on day 17 uses day 1 of that same month and year.
					DateTime firstDayOfDt = new DateTime(item.Item1.Dt.Year, item.Item1.Dt.Month, 1);
					BusinessResult<DRM> businessResult3 = new DRMService().ChargerParEntrFiscDt(entrFiscId, firstDayOfDt);
					businessResult.Merge(businessResult3);
					if (businessResult.IsSuccess && businessResult3.Value != null)
					{
						businessResult.Merge(MvtComptaMatService.AffecterDRMMvtComptaMat(businessResult3.Value.Id, businessResult2.Value.Id));
					}
				}
				if (businessResult.IsSuccess)
				{
					// The inventory is added last, once its movement and accounting ids are set.
					businessResult.Merge(InventaireServices.AjouterSansTraitementPourPurgeMvtStock(item.Item1));
				}
			}
			if (businessResult.IsSuccess)
			{
				num++;
				businessResult.Merge(EnregistrerAvancementSousConcept(treatmentReport, TreatmentState.Treating, CommonCst.GCTreatmentReportInformation.PurgeMvtStockSauvInventaire, num, listeCoupleInventaireEtStock.Count));
			}
		}
		if (businessResult.IsSuccess)
		{
			gCDataAccessSession.Complete();
		}
		return businessResult;
	}

	/// <summary>
	/// Adds the stock-movement count to the material-accounting count, both with the cutoff plus
	/// one day. For example, 120 movements and 45 entries give 165. Value starts at zero, and any
	/// failure returns the partial sum with the error.
	/// </summary>
	public BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
	{
		BusinessResult<int> businessResult = new BusinessResult<int>();
		BusinessResult<int> businessResult2 = MvtStockService.CompterNombreEnregistrement(dtSuppression.AddDays(1.0), entrepriseId);
		businessResult.Merge(businessResult2);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Value += businessResult2.Value;
		businessResult2 = MvtComptaMatService.CompterNombreEnregistrement(dtSuppression.AddDays(1.0), entrepriseId);
		businessResult.Merge(businessResult2);
		if (!businessResult.IsSuccess)
		{
			return businessResult;
		}
		businessResult.Value += businessResult2.Value;
		return businessResult;
	}

	/// <summary>
	/// Sets the state and replaces the report's information collection with a single entry. The
	/// count is written in invariant culture, so 1500 becomes "1500" with no separator.
	/// </summary>
	public static BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, TreatmentState etat, string concept, int nbrElementTraite)
	{
		Requires.NotNull(treatmentReport, "treatmentReport");
		treatmentReport.TreatmentState = etat;
		treatmentReport.TreatmentReportInformations = new Collection<TreatmentReportInformation>
		{
			new TreatmentReportInformation
			{
				Id = concept,
				Comment = nbrElementTraite.ToString(CultureInfo.InvariantCulture)
			}
		};
		return PurgeConceptBase.EnregistrerAvancement(treatmentReport);
	}

	/// <summary>
	/// Works like EnregistrerAvancement but writes "done/total", for example 3 of 12 as "3/12".
	/// Each call overwrites whatever sub-concept was reported before.
	/// </summary>
	public static BusinessResult EnregistrerAvancementSousConcept(TreatmentReport treatmentReport, TreatmentState etat, string sousConcept, int nbrElementTraite, int nbrElement)
	{
		Requires.NotNull(treatmentReport, "treatmentReport");
		treatmentReport.TreatmentState = etat;
		treatmentReport.TreatmentReportInformations = new Collection<TreatmentReportInformation>
		{
			new TreatmentReportInformation
			{
				Id = sousConcept,
				Comment = nbrElementTraite.ToString() + "/" + nbrElement
			}
		};
		return PurgeConceptBase.EnregistrerAvancement(treatmentReport);
	}

	/// <summary>
	/// For lot-required and differing-stock-unit errors, collects the affected product ids and then
	/// clears both error kinds from erreurs. A unit mismatch also removes the matching inventory
	/// and movement lines. Errors matching no movement or inventory line are skipped.
	/// </summary>
	private static HashSet<Guid> TraiterErreursEventuelles(List<InventaireDetail> listeInventaireDetail, List<MvtStockDetail> listeMvtStockDetail, BusinessResult erreurs)
	{
		HashSet<Guid> hashSet = new HashSet<Guid>();
		foreach (EntityRef entityRef in erreurs.EntitiesRef)
		{
			// The error's entity is matched to a movement line, and that line's id is used to find
			// the inventory line through MvtStockDetailId.
			MvtStockDetail ligneStock = listeMvtStockDetail.FirstOrDefault((MvtStockDetail l) => entityRef.IdEntity.Match(l));
			InventaireDetail inventaireDetail = listeInventaireDetail.FirstOrDefault((InventaireDetail l) => ligneStock != null && ligneStock.Id.IsEqual(l.MvtStockDetailId));
			if (inventaireDetail == null)
			{
				continue;
			}
			// When a line has both errors, the lot check wins: the product is ignored but its
			// lines stay in both lists.
			if (entityRef.AllViolations(BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt).Count > 0)
			{
				hashSet.Add(inventaireDetail.ProduitId);
				continue;
			}
			if (entityRef.AllViolations(BusinessErrorKindsGestionCom.MvtStockDetail.UniteStockDifferenteFmt).Count > 0)
			{
				hashSet.Add(inventaireDetail.ProduitId);
				// Removing the lines here changes the inventory's Details and the movement's line
				// list in place; the loop walks the error list, not these lists.
				listeInventaireDetail.Remove(inventaireDetail);
				listeMvtStockDetail.Remove(ligneStock);
				continue;
			}
		}
		erreurs.Clear(BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt);
		erreurs.Clear(BusinessErrorKindsGestionCom.MvtStockDetail.UniteStockDifferenteFmt);
		return hashSet;
	}
}
