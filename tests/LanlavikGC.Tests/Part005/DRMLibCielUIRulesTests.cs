using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    // The CIEL-label screen's row check (part 005), run without a display.
    public class DRMLibCielUIRulesTests
    {
        [Fact]
        public void An_empty_row_is_refused_on_each_mandatory_field()
        {
            var ligne = new DRMLibCielUI { StockFinMoisPrecedent = 0m };
            var result = DRMLibCielUIRules.ControlerDRMLibCielUI(ligne, new DRMDematLibelleFiscal());
            Assert.Equal(4, result.Violations.Count);

            ligne = new DRMLibCielUI { LibelleCielSurPortail = "VIN", LibelleFiscal = "X", DetentionDroitId = "S", StockFinMoisPrecedent = 10m };
            Assert.True(DRMLibCielUIRules.ControlerDRMLibCielUI(ligne, new DRMDematLibelleFiscal()).IsSuccess);
        }

        // A fiscal label chosen on one row sets that row's degree only; the degree typed on another row stays.
        [Fact]
        public void A_label_chosen_on_one_row_leaves_the_degree_of_the_other_rows()
        {
            var ligne = new DRMLibCielUIView { Entity = new DRMLibCielUI() };
            var autre = new DRMLibCielUIView { Entity = new DRMLibCielUI { Degre = 12.5 } };

            ligne.LibelleFiscal = "X";

            Assert.Equal(12.5, autre.Degre);
        }
    }
}
