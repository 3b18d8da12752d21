using System.Reflection;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.ImpressionStock;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class GenerateurImpressionStockAvanceTests
    {
        // The stock justification's cross-check prints (GenerateurImpressionStockAvance, stock and movement variants) take
        // the volume unit chosen on the justification screen: litres are printed in litres.
        [Theory]
        [InlineData("AlimenterOptionsRecoupement")]
        [InlineData("AlimenterOptionsRecoupementMvt")]
        public void A_cross_check_asked_in_litres_prints_its_volumes_in_litres(string alimentation)
        {
            var arguments = new object[] { null, new JustifGcComptaMatParametresImpression { UniteVolume = StockCst.UnitesVolEnum.Litre } };
            typeof(GenerateurImpressionStockAvance).GetMethod(alimentation, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);

            Assert.Equal(StockCst.VolAExprimerEnum.EnLitre, ((ImpressionStockOptions)arguments[0]).StockArtAExprimer);
        }
    }
}
