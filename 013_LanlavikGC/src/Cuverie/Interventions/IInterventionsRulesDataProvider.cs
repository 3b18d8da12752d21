/*
 * Data access used by intervention rules to load contents, unit settings, products and depots.
 * Results come back either through an out BusinessResult or wrapped in BusinessResult<T>.
 */
using System;
using System.Runtime.InteropServices;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions;

public interface IInterventionsRulesDataProvider
{
	ContenuListe DonnerContenuListe(Guid? contenuId, out BusinessResult br);

	ParamUniteContenu DonnerParamUniteContenu(out BusinessResult br);

	BusinessResult<ProduitListe> DonnerProduit(Guid produitId);

	BusinessResult<Depot> DonnerDepot(Guid depotId);
}
