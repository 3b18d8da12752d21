using Lanlavik.Data;
using Lanlavik.GC.Cuverie.PlansCaves;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuveriePlansCavesRulesTests
    {
        [Fact]
        public void ANewPlanHasOneLayerAndNeedsALabel()
        {
            var plan = new PlanCave { Libelle = "  " };
            PlanCaveRules.Initialiser(plan);
            Assert.Single(plan.Calques);

            var br = new BusinessResult();
            PlanCaveRules.Controler(plan, br);
            Assert.Equal(Lanlavik.GC.Cuverie.BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire, Assert.Single(br.Violations).Message);
        }

        [Fact]
        public void AnInitialisedAspectHasTheDefaultsUntilOneIsChanged()
        {
            var aspect = new Aspect();
            AspectRules.Initialiser(aspect);
            Assert.True(AspectRules.AspectEstValeursDefauts(aspect));
            aspect.EpaisseurContour = 2;
            Assert.False(AspectRules.AspectEstValeursDefauts(aspect));
        }
    }
}
