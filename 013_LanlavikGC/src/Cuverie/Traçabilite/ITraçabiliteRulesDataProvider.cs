/*
 * Data access for traceability rules. It loads content lists, harvest lots, unit settings, units,
 * products, and a content's stock movement quantity for a day.
 */
using System;
using System.Runtime.InteropServices;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Traçabilite;

public interface ITraçabiliteRulesDataProvider
{
	/// <summary>
	/// dt fixes the date at which the content list is read.
	/// </summary>
	ContenuListe DonnerContenuListe(Guid? contenuId, DateTime dt, out BusinessResult br);

	LotVendange DonnerLotVendange(Guid lotVendangeId, out BusinessResult br);

	ParamUniteContenu DonnerParamUniteContenu(out BusinessResult br);

	Unite DonnerUniteParDonneeSystemeId(string donneeSystemeId, out BusinessResult br);

	/// <summary>
	/// The DateTime selects the day the quantity refers to.
	/// </summary>
	BusinessResult<decimal> DonnerQuantiteMvtStockParContenuIdAuJourJ(Guid contenuId, DateTime dt);

	BusinessResult<Produit> ChargerProduitParId(Guid produitId);
}
