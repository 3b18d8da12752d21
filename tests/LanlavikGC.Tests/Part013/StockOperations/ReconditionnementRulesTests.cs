using System.Linq;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The repackaging entry (015's SaisieReconditionnement screen): the bottles taken from stock for a repackaging
    // (whole origin containers, rounded up), the loss, and the refusal of a real quantity below the theoretical one.
    public class ReconditionnementRulesTests
    {
        [Fact]
        public void Job_ARepackagingTakesWholeOriginContainersAndRefusesFewerThanTheTheoreticalQuantity()
        {
            var bouteille = new Conditionnement { Volume = 0.75m };
            var magnum = new Conditionnement { Volume = 1.5m };
            int theorique = ReconditionnementRules.CalculerQuantiteTheorique(7, bouteille, magnum);
            Assert.Equal(4, theorique);
            Assert.Equal(2, ReconditionnementRules.CalculerQuantitePerdue(theorique, 6));
            Assert.Equal(0, ReconditionnementRules.CalculerQuantitePerdue(theorique, 3));
            Assert.Equal(6, ReconditionnementRules.CalculerQuantiteReelle(theorique, 2));

            var reconditionnement = new Reconditionnement();
            Assert.True(ReconditionnementRules.ControlerQuantiteReelle(6, theorique, "QuantiteReelleOrigine", reconditionnement).IsSuccess);
            var refus = ReconditionnementRules.ControlerQuantiteReelle(3, theorique, "QuantiteReelleOrigine", reconditionnement);
            Assert.Equal(BusinessErrorResGestionCom.Reconditionnement.QteReelleInferieureQteTheorique, Assert.Single(refus.Violations).Message);
        }
    }
}
