using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Xunit;
using ResCV = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieParametresRulesTests
    {
        private static Cuve CuveValide()
        {
            var cuve = new Cuve { Code = "C1", EntrepriseId = Guid.NewGuid(), LieuId = Guid.NewGuid(), Capacite = 100m, DtPremUti = new DateTime(2020, 1, 1), TypeCuveId = Guid.NewGuid() };
            CuveRules.Initialiser(cuve);
            return cuve;
        }

        [Fact]
        public void AValidVatPassesAndAMissingVatTypeOrANegativeHeightIsRejected()
        {
            var br = new BusinessResult();
            CuveRules.Controler(CuveValide(), br);
            Assert.True(br.IsSuccess);

            var cuve = CuveValide();
            cuve.TypeCuveId = null;
            cuve.Hauteur = -1;
            br = new BusinessResult();
            CuveRules.Controler(cuve, br);
            Assert.False(br.IsSuccess);
            Assert.Equal(new[] { ResCV.Contenants.TypeCuveObligatoire, ResCV.Contenants.HauteurDoitEtrePositive }, br.Violations.Select(v => v.Message));
        }

        [Fact]
        public void AContainerNeedsACapacityAndADecommissionAfterItsFirstUse()
        {
            var cuve = CuveValide();
            cuve.Capacite = 0m;
            cuve.DtReforme = cuve.DtPremUti;
            var br = new BusinessResult();
            ContenantRules.Controler(cuve, br);
            Assert.Equal(new[] { ResCV.Contenants.CapaciteObligatoire, ResCV.Contenants.DateReformeDoitEtreSuperieureADatePremUti }, br.Violations.Select(v => v.Message));
        }

        [Fact]
        public void TheKilogramUnitNeedsACoefficient()
        {
            var unite = new Unite { Libelle = "kg", DonneeSystemeId = Lanlavik.GC.Cuverie.CuverieCst.Unite.KILOGRAMME };
            var br = new BusinessResult();
            UniteRules.Controler(unite, br);
            Assert.Equal(ResCV.Unites.CoeffObligatoire, Assert.Single(br.Violations).Message);
        }

        [Fact]
        public void APlotWithoutPlantingIsRejected()
        {
            var br = new BusinessResult();
            ParcelleRules.Controler(new Parcelle { Code = "P1", Libelle = "Parcelle" }, br);
            Assert.Equal(ResCV.Parcelle.DoitAvoirEncepagement, Assert.Single(br.Violations).Message);
        }

        [Fact]
        public void APyramidPileLosesOneBarrelPerLayer()
        {
            Assert.Equal(10, PileBarriquesRules.DonnerNombreTotalBarriques(4, 6, TypePileBarriquesEnum.Pyramide));
            Assert.Equal(14, PileBarriquesRules.DonnerNombreTotalBarriques(5, 3, TypePileBarriquesEnum.Quinconce));
        }
    }
}
