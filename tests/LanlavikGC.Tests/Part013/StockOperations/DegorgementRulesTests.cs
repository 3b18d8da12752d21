using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The disgorging entry (015's SaisieDegorgement screen): the loss between the volume to disgorge and the volume
    // obtained must be a whole number of bottles, or the entry is refused.
    public class DegorgementRulesTests
    {
        [Fact]
        public void Job_ADisgorgingLossThatIsNotAWholeNumberOfBottlesIsRefused()
        {
            var pertes = DegorgementRules.ControlerVolumeOrigineEtDestination(45000m, 42750m, 75m);
            Assert.True(pertes.IsSuccess);
            Assert.Equal(2250m, pertes.Value);

            var refus = DegorgementRules.ControlerVolumeOrigineEtDestination(45000m, 42740m, 75m);
            Assert.Equal(BusinessErrorResGestionCom.Degorgement.QuantitePerteIncorrecte, Assert.Single(refus.Violations).Message);
            Assert.Null(refus.Value);

            Assert.Equal(-75m, DegorgementRules.ControlerVolumeOrigineEtDestination(45000m, 45075m, 75m).Value);
        }
    }
}
