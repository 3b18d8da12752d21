// Missing from the first commit: what ReconditionnementRules asks of its caller (the movement
// provider FournisseurReconditionnementMvtComptaMat, the screen ReconditionnementView of part 015).
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IReconditionnementRulesDataProvider
    {
        BusinessResult<Conditionnement> DonnerConditionnement(Guid conditionnementId);

        DateTime DonnerDateTravail();

        BusinessResult<Depot> DonnerDepot(Guid depotId);

        BusinessResult<Guid> DonnerDepotId();

        BusinessResult<Guid> DonnerEmplacementId(Guid depotId);

        BusinessResult<FamArt> DonnerFamArtPourProduitId(Guid produitId);

        BusinessResult<Produit> DonnerProduit(Guid produitId);

        BusinessResult<Guid> DonnerSocieteId();

        double? DonnerStockDisponible(Guid? emplacementId);
    }
}
