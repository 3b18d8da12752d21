using System;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The dressing entry opened from a manufacturing order (015's SaisieHabillage screen, SaisieDepuisOrdreFabrication):
    // the order becomes a dressing whose one line takes the consumption line's id, and whose supplies leave out the
    // product being dressed.
    public class HabillageRulesTests
    {
        [Fact]
        public void Job_AManufacturingOrderBecomesADressingWithoutTheDressedProductAmongItsSupplies()
        {
            Guid produit = Guid.NewGuid(), produitUtilise = Guid.NewGuid(), capsule = Guid.NewGuid();
            var ordre = new OrdreFabrication
            {
                Id = Guid.NewGuid(), NrOrdre = "OF12", Dt = new DateTime(2026, 5, 4), SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(),
                ProduitId = produit, ConditionnementId = Guid.NewGuid(), QtAFabriquer = 600, Observations = "Habiller",
            };
            ordre.Fournitures.Add(new OrdreFabricationFourniture { Id = Guid.NewGuid(), ProduitId = produitUtilise, Qt = 600 });
            ordre.Fournitures.Add(new OrdreFabricationFourniture { Id = Guid.NewGuid(), ProduitId = capsule, Qt = 600 });
            var conso = new NomencConso();
            conso.Ligne.Add(new NomencConsoLigne { Id = Guid.NewGuid() });

            Habillage habillage = HabillageRules.TransformerOrdreFabricationEnHabillage(ordre, conso, produitUtilise);

            Assert.Equal(ordre.Id, habillage.OrdreFabricationId);
            Assert.Equal("OF12", habillage.NrOrdreFabrication);
            HabillageDetail ligne = Assert.Single(habillage.Detail);
            Assert.Equal(conso.Ligne[0].Id, ligne.Id);
            Assert.Equal(produit, ligne.ProduitHabilleId);
            Assert.Equal(produitUtilise, ligne.ProduitUtiliseId);
            Assert.Equal(600d, ligne.QtHabille);
            Assert.Equal(new[] { capsule }, ligne.Fourniture.Select(f => f.ProduitId).ToArray());

            Habillage sansProduitUtilise = HabillageRules.TransformerOrdreFabricationEnHabillage(ordre, null, Guid.Empty);
            Assert.Equal(produit, sansProduitUtilise.Detail[0].ProduitUtiliseId);
            Assert.Equal(2, sansProduitUtilise.Detail[0].Fourniture.Count);
        }
    }
}
