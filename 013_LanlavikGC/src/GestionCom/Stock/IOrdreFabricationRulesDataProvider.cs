// GC's own: what the manufacturing-order rules (OrdreFabricationRules) read through their caller.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IOrdreFabricationRulesDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid produitId);
        BusinessResult<Conditionnement> DonnerConditionnement(Guid condiId);
        BusinessResult<FamArt> DonnerFamArt(Guid famPdtId);
        BusinessResult<VinAlc> DonnerVinAlc(Guid vinAlcId);
    }
}
