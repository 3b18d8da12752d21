using System;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class SaisieRecolteVCIModuleTests
    {
        // The reserve-volume (VCI) entry's line view refuses a use of the previous vintage's reserve that does not add up
        // to the volume to share out, and a use with no volume to share out; it accepts an exact sharing.
        [Fact]
        public void Rules_ReserveVolumeMustBeSharedOutExactly()
        {
            var produit = new Produit { Code = "VIN" };
            var dtRecolte = new DateTime(2024, 9, 15);
            var ligne = new RecolteDetail { VolVCIARepartir = 10, VolVCIComplementRecolte = 4, VolVCIDestruction = 3, VolVCIRemplacement = 2 };
            Assert.False(RecolteRules.ControlerRecolteDetailVCIARepartir(ligne, dtRecolte, produit).IsSuccess);

            ligne.VolVCISubstitutionQual = 1;
            Assert.True(RecolteRules.ControlerRecolteDetailVCIARepartir(ligne, dtRecolte, produit).IsSuccess);

            ligne.VolVCIARepartir = 0;
            Assert.False(RecolteRules.ControlerRecolteDetailVCIARepartir(ligne, dtRecolte, produit).IsSuccess);
        }
    }
}
