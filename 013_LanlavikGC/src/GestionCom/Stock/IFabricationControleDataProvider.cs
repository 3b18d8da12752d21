// GC's own: what the manufacturing checks (FabricationRules) read through their caller.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IFabricationControleDataProvider
    {
        BusinessResult<bool> ProduitEstVinAlc(Guid produitId);
        BusinessResult<Lot> DonnerLotParId(Guid? lotId);
        BusinessResult<bool> ProduitFabriqueEstAlcoolFort { get; }
        BusinessResult<bool> DepotGestionEmplacement { get; }
        BusinessResult<bool> AccesQte { get; }
        BusinessResult<Produit> ProduitFabrique { get; }
        Dictionary<Tuple<Guid, Guid>, DepotSociete> DicoDepotSocieteComptaMat { get; }
    }
}
