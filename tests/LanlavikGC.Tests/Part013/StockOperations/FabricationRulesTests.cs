using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The manufacturing entry (015's SaisieFabrication screen): a wine or alcohol made in a container that is not a
    // cask is entered in volume, anything else in quantity.
    public class FabricationRulesTests
    {
        [Fact]
        public void Job_AManufacturedWineOutsideACaskIsEnteredInVolume()
        {
            Assert.True(FabricationRules.EstSaisieEnVolume(true, new Conditionnement { Loge = false }));
            Assert.False(FabricationRules.EstSaisieEnVolume(true, new Conditionnement { Loge = true }));
            Assert.False(FabricationRules.EstSaisieEnVolume(false, new Conditionnement { Loge = false }));
        }
    }
}
