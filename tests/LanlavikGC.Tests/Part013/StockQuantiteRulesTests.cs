using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class StockQuantiteRulesTests
    {
        private static Stock VersStock(bool annulation, StockCst.TypeStockQte type, string sens, out BusinessResult br)
        {
            var detail = new MvtStockDetail { TypeStockQteId = type, MvtStockSensId = sens, Quantite = 6, Volume = 200m, Degre = 12.5 };
            return StockRules.MvtStockDetailVersStock(annulation, detail, new Produit(), new FamArt(), new VinAlc(), false, false, new ParamStock(), false, out br);
        }

        [Fact]
        public void StockMovementQuantityFollowsTypeDirectionAndCancellation()
        {
            BusinessResult br;
            Stock entree = VersStock(false, StockCst.TypeStockQte.Physique, StockCst.MvtStockSensCode.Entree, out br);
            Assert.True(br.IsSuccess);
            Assert.Equal(6d, entree.QtPhysique);
            Assert.Equal(25m, entree.VolumeAP); // 200 L at 12.5 % vol

            // A cancelled exit gives the quantity back; a sales-order entry lowers the ordered quantity.
            Assert.Equal(6d, VersStock(true, StockCst.TypeStockQte.Physique, StockCst.MvtStockSensCode.Sortie, out br).QtPhysique);
            Assert.Equal(-6d, VersStock(false, StockCst.TypeStockQte.CommandeVente, StockCst.MvtStockSensCode.Entree, out br).QtBCVente);
        }

        [Fact]
        public void QuantityToVolumeNeedsTheCondiAndPackageVolumes()
        {
            BusinessResult br;
            Assert.Equal(15m, StockRules.ConvQtStockVersVolume(20, StockCst.UniteStockCode.Quantite, 0.75m, "BT", 6, "C6", out br));
            Assert.True(br.IsSuccess);

            Assert.Equal(0m, StockRules.ConvQtStockVersVolume(20, StockCst.UniteStockCode.Colis, 0m, "BT", 0, "C6", out br));
            Assert.False(br.IsSuccess);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero));
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero));

            StockRules.ConvQtStockVersVolume(20, "??", 0.75m, "BT", 6, "C6", out br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue));
        }
    }
}
