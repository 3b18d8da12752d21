// GC's own: what the inventory rules (InventaireRules) read through the screen or service that checks an inventory line.
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IInventaireRulesDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid produitId);
        StockCst.TypeInventaireEnum DonnerTypeInventaire();
        BusinessResult<Lot> DonnerLot(Guid? lotId);
        BusinessResult<EntrFisc> DonnerEntrFisc(Guid? entrFiscId);
        BusinessResult<ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId);
    }
}
