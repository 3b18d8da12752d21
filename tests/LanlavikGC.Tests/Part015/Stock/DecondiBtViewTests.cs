using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieDecondiBt;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class DecondiBtViewTests
    {
        // The view's checks before the save (DecondiBtView, DecondiBtRules): the quantity put back in stock is required
        // only when bottles go back to stock, and the volume gap must lie between 0 and the theoretical volume.
        [Fact]
        public void QuantitiesAndVolumeGapDecideWhatIsRefused()
        {
            var decondi = new DecondiBt { Qte = 12, QteRemiseEnStock = 0, VolTheorique = 75, VolEcart = 0 };
            Assert.True(DecondiBtRules.ControlerQtes(decondi, false).IsSuccess);
            Assert.True(DecondiBtRules.ControlerQtes(decondi, true).HasViolations(BusinessErrorKindsGestionCom.DecondiBt.QtNegativeOuZero));

            Assert.True(DecondiBtRules.ControlerVolEcart(decondi).IsSuccess);
            decondi.VolEcart = -1;
            Assert.True(DecondiBtRules.ControlerVolEcart(decondi).HasViolations(BusinessErrorKindsGestionCom.DecondiBt.VolEcartNegative));
            decondi.VolEcart = 75.1m;
            Assert.True(DecondiBtRules.ControlerVolEcart(decondi).HasViolations(BusinessErrorKindsGestionCom.DecondiBt.VolEcartSupVolTheorique));
        }

        // Clearing the volume gap (DecondiBtView.VolEcartProperty_Changed) leaves the real volume as it was.
        [Fact]
        public void Clearing_the_volume_gap_keeps_the_real_volume()
        {
            var vue = new DecondiBtView { Entity = new DecondiBt { Qte = 12, VolTheorique = 9, VolEcart = 1, VolReel = 8 } };

            vue.VolEcart = null;

            Assert.Equal(8m, vue.VolReel);
        }
    }
}
