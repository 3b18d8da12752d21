using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004
{
    public class DroitsTaxesDouaneRulesTests
    {
        [Fact]
        public void PurgeKeepsOnlyTheLatestRateOnOrBeforeTheDate()
        {
            var droit = new DroitsTaxesDouane();
            var ancien = new DroitsTaxesDouaneTaux { Id = Guid.NewGuid(), Dt = new DateTime(2020, 1, 1) };
            var enVigueur = new DroitsTaxesDouaneTaux { Id = Guid.NewGuid(), Dt = new DateTime(2022, 1, 1) };
            var futur = new DroitsTaxesDouaneTaux { Id = Guid.NewGuid(), Dt = new DateTime(2030, 1, 1) };
            droit.Taux.AddRange(new[] { ancien, enVigueur, futur });

            DroitsTaxesDouaneRules.PurgerTauxObsolete(droit, new DateTime(2023, 6, 1));

            Assert.Equal(new[] { enVigueur }, droit.Taux);
        }

        [Fact]
        public void BreweryTypeAndTaxableCategoryCodeMapBothWays()
        {
            string code = DroitsTaxesDouaneRules.DonnerCodeCategPdtImposablePourTypeBrasserie(TypeBrasserie.PetitesOuMoyennes);
            Assert.Equal(TypeBrasserie.PetitesOuMoyennes, DroitsTaxesDouaneRules.DonnerTypeBrasseriePourCodeCategPdtImposable(code.ToLowerInvariant()));
            Assert.Equal(string.Empty, DroitsTaxesDouaneRules.DonnerCodeCategPdtImposablePourTypeBrasserie(TypeBrasserie.Aucun));
        }
    }
}
