using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    // Rules of the third parties' entry views (invoicing companies, representatives), run
    // without a display.
    public class TiersSaisieViewsTests
    {
        [Fact]
        public void Changing_the_status_of_one_tax_warehouse_sets_its_own_campaign_periodicity_only()
        {
            var autre = new EntrFiscView { Entity = new EntrFisc { PeriodiciteCampagne = ParametreCst.PeriodiciteCampagneEnum.CampagneViticole } };
            var vue = new EntrFiscView { Entity = new EntrFisc { PeriodiciteCampagne = ParametreCst.PeriodiciteCampagneEnum.CampagneViticole } };

            vue.StatutDeclarant = ParametreCst.StatutDeclarantEnum.Negociant;

            Assert.Equal(ParametreCst.PeriodiciteCampagneEnum.LimiteDetention, vue.PeriodiciteCampagne);
            Assert.Equal(ParametreCst.PeriodiciteCampagneEnum.CampagneViticole, autre.PeriodiciteCampagne);
        }

        [Fact]
        public void Ticking_a_deduction_on_one_commission_line_marks_that_line_only_as_changed()
        {
            var autre = new RepresentantParamCommiView { Entity = new RepresentantParamCommi() };
            var vue = new RepresentantParamCommiView { Entity = new RepresentantParamCommi() };

            vue.DeduireFraisPort = true;

            Assert.True(vue.DeduireFraisPortAChange);
            Assert.False(autre.DeduireFraisPortAChange);
        }
    }
}
