using System;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The manufacturing-order entry (015's SaisieOrdreFabrication screen): what its check refuses before the order is
    // saved, every missing field at once, and the location only in a depot managed by location.
    public class OrdreFabricationRulesTests
    {
        [Fact]
        public void Job_AManufacturingOrderIsRefusedUntilItsNumberDateDepotCompanyProductPackagingQuantityAndLocationAreGiven()
        {
            var vide = new OrdreFabrication();
            var refus = OrdreFabricationRules.ControlerOrdreFabrication(vide, new Depot { GestionEmplacement = true });
            Assert.Equal(new[]
            {
                BusinessErrorResGestionCom.OrdreFabrication.NrOrdreObligatoire, BusinessErrorResCommon.ErreursCommunes.DateObligatoire,
                BusinessErrorResGestionCom.OrdreFabrication.DepotObligatoire, BusinessErrorResGestionCom.OrdreFabrication.SocieteObligatoire,
                BusinessErrorResGestionCom.OrdreFabrication.ProduitObligatoire, BusinessErrorResGestionCom.OrdreFabrication.ConditionnementObligatoire,
                BusinessErrorResGestionCom.OrdreFabrication.QuantiteAFabriquerObligatoire, BusinessErrorResGestionCom.OrdreFabrication.EmplacementObligatoire,
            }, refus.Violations.Select(v => v.Message).ToArray());

            var ordre = new OrdreFabrication
            {
                NrOrdre = "OF1", Dt = new DateTime(2026, 5, 4), DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(),
                ProduitId = Guid.NewGuid(), ConditionnementId = Guid.NewGuid(), QtAFabriquer = 120,
            };
            Assert.True(OrdreFabricationRules.ControlerOrdreFabrication(ordre, new Depot { GestionEmplacement = false }).IsSuccess);
            Assert.Equal(BusinessErrorResGestionCom.OrdreFabrication.EmplacementObligatoire,
                Assert.Single(OrdreFabricationRules.ControlerOrdreFabrication(ordre, new Depot { GestionEmplacement = true }).Violations).Message);
        }
    }
}
