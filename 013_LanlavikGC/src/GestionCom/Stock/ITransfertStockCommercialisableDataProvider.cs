// GC's own: what the saleable-stock transfer rules (TransfertStockCommercialisableRules) read through their caller.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ITransfertStockCommercialisableDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid id);
        BusinessResult<FamArt> DonnerFamilleArticle(Guid id);
        BusinessResult<VinAlc> DonnerVinAlc(Guid id);
        BusinessResult<Lot> DonnerLot(Guid id);
    }
}
