using System.Linq;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    // The third-party settings screen refuses a new free zone once its kind's list is full.
    public class ParamGenTiersModuleTests
    {
        private static ParamGenTiersUI ParametresAvecZonesNumeriques(int nombre)
        {
            var parametres = new ParamGenTiersUI { TiersZoneLibreUI = new TiersZoneLibreUI() };
            parametres.TiersZoneLibreUI.TiersZoneLibreNum.AddRange(Enumerable.Range(1, nombre).Select(i => new TiersZoneLibre { Ordre = i }));
            return parametres;
        }

        [Fact]
        public void A_numeric_free_zone_is_refused_once_the_four_allowed_are_there()
        {
            Assert.True(ParamGenTiersModule.VerifierNombreMaxZonesLibresNum(ParametresAvecZonesNumeriques(3)).IsSuccess);

            var refus = ParamGenTiersModule.VerifierNombreMaxZonesLibresNum(ParametresAvecZonesNumeriques(4));
            Assert.False(refus.IsSuccess);
            Assert.Single(refus.Violations);
        }
    }
}
