using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The till's global price-update dialog: the quantity it proposes from the ticket's lines, in units or in 75 cl equivalents.
    public class TPVMiseAjourTarifQtGlobaleTests
    {
        private static MiseAjourTarifQtGlobaleModule Module(MiseAjourTarifQtGlobaleParamUI param)
        {
            var module = new MiseAjourTarifQtGlobaleModule { Entity = param };
            module.ChargementDonnees(param);
            return module;
        }

        [Fact]
        public void The_quantity_is_the_lines_total_or_their_volume_in_75cl_bottles()
        {
            var param = new MiseAjourTarifQtGlobaleParamUI();
            param.QuantiteArticle.AddRange(new double?[] { 2, null, 3 });
            param.Centilisation.AddRange(new decimal?[] { 1.5m, null, 0.75m });
            var module = Module(param);
            Assert.Equal(5, module.Quantite);

            module.GestionEq75 = true;
            Assert.Equal(3, module.Quantite);

            module.RecupererQuantite();
            Assert.Equal(3, param.TotalQuantite);
        }

        [Fact]
        public void A_negative_quantity_is_refused()
        {
            var module = Module(new MiseAjourTarifQtGlobaleParamUI());
            module.Quantite = -1;
            Assert.True(MiseAjourTarifQtGlobaleModule.MiseAjourTarifQtGlobaleModuleInstance.Validate(module).IsNotSuccess);
        }
    }
}
