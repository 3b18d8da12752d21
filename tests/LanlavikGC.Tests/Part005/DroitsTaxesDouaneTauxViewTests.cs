using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.SaisieDroitsTaxesDouane;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    // The rate view's rules (part 005), run without a display.
    public class DroitsTaxesDouaneTauxViewTests
    {
        [Fact]
        public void A_rate_that_is_not_positive_is_refused_on_change()
        {
            var view = new DroitsTaxesDouaneTauxView { Entity = new DroitsTaxesDouaneTaux { Montant = 5m } };
            view.Montant = 0m;
            Assert.Equal(5m, view.Entity.Montant);
            Assert.True(DroitsTaxesDouaneTauxView.MontantProperty.LastChangeResult.IsNotSuccess);
            view.Montant = 7m;
            Assert.Equal(7m, view.Entity.Montant);
        }

        [Fact]
        public void Validation_requires_an_amount_and_a_calculation_base()
        {
            var view = new DroitsTaxesDouaneTauxView { Entity = new DroitsTaxesDouaneTaux { DroitsTaxesDouaneBaseId = "" } };
            var result = DroitsTaxesDouaneTauxView.DroitsTaxesDouaneTauxViewInstance.Validate(view);
            Assert.Equal(2, result.Violations.Count);
        }
    }
}
