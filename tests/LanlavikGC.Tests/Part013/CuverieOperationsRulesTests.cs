using System;
using System.Linq;
using Lanlavik.Data;
using Cst = Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Xunit;
using ResCV = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieOperationsRulesTests
    {
        private static string[] Messages(BusinessResult br)
        {
            return br.Violations.Select(v => v.Message).ToArray();
        }

        [Fact]
        public void AnOperationWithAProductNeedsADepotAPositiveDoseAndQuantityAndAContent()
        {
            var operation = new Operation { PdtOenoId = Guid.NewGuid() };
            OperationRules.Initialiser(operation);
            operation.Details.Add(new OpeDetail { Dose = -1, Quantite = 2 });
            var br = new BusinessResult();
            OperationRules.Controler(operation, true, br);
            Assert.Equal(new[] { ResCV.Operations.LieuDestockageObligatoire, ResCV.Operations.DosePositive, ResCV.Operations.DetailObligatoire }, Messages(br));

            var vide = new Operation();
            br = new BusinessResult();
            OperationRules.Controler(vide, true, br);
            Assert.Equal(new[] { ResCV.ErreursCommunesCV.DateObligatoire, ResCV.Operations.OperationIncomplete }, Messages(br));
        }

        [Fact]
        public void AnOperationTakesTheTemplatesFilledValues()
        {
            var modele = new ModeleOperation { MaterielId = Guid.NewGuid(), Observations = "Filtrer" };
            var operation = new Operation { PdtOenoId = Guid.NewGuid() };
            OperationRules.Initialiser(operation, modele);
            Assert.Equal(modele.MaterielId, operation.MaterielId);
            Assert.NotNull(operation.PdtOenoId);
            Assert.Equal(DateTime.Today, operation.Dt);

            var br = new BusinessResult();
            ModeleOperationRules.Controler(new ModeleOperation(), br);
            Assert.Equal(ResCV.ModelesOperations.ModeleOperationIncomplet, Assert.Single(Messages(br)));
            br = new BusinessResult();
            ModeleOperationRules.Controler(new ModeleOperation { PdtOenoId = Guid.NewGuid(), Dose = -2 }, br);
            Assert.Equal(ResCV.ModelesOperations.DosePositive, Assert.Single(Messages(br)));
        }

        [Fact]
        public void AnInterventionTemplateNeedsCodeLabelAndMovementType()
        {
            var br = new BusinessResult();
            ModeleInterventionRules.Controler(new ModeleIntervention { Code = "SOUT" }, br);
            Assert.Equal(new[] { ResCV.ErreursCommunesCV.LibelleObligatoire, ResCV.ModelesInterventions.TypeMvtObligatoire }, Messages(br));
        }

        [Fact]
        public void AProductQuantityFollowsTheDoseOverTheFillingInHectolitres()
        {
            var hl = new ParamUniteContenu { CodeUniteContenu = Cst.Unite.HECTOLITRE };
            Assert.Equal(250d, OpeDetailRules.CalculerQuantiteProduitOenologique(10, 2, 5000m, hl));
            Assert.Equal(10d, OpeDetailRules.CalculerDoseProduitOenologique(250, 2, 5000m, hl));
            Assert.Null(OpeDetailRules.CalculerQuantiteProduitOenologique(null, 2, 5000m, hl));
        }

        [Fact]
        public void AnAdditionalProductLotNeedsItsDepotWhenStockedAPositiveQuantityAndItsLot()
        {
            var lot = new LotPdtAdditionnel { Quantite = 0m };
            var br = LotPdtAdditionnelRules.Controler(lot, new PdtAdditionnel { GestionStock = true }, true);
            Assert.Equal(new[] { ResCV.Interventions.DepotObligatoire, ResCV.ErreursCommunesCV.QuantiteObligatoire, ResCV.Interventions.LotObligatoire }, Messages(br));
            lot.Quantite = 3m;
            Assert.True(LotPdtAdditionnelRules.Controler(lot, new PdtAdditionnel(), false).IsSuccess);
        }

        [Fact]
        public void TheGapAndTheLiqueurDoseAreRounded()
        {
            Assert.Equal(50, EcartRules.CalculerCreux(200, 1000m, 750m));
            Assert.Null(EcartRules.CalculerCreux(200, 0m, 750m));
            Assert.Equal(150.0, ParamDegorgementRules.CalculDoseMCR(500, 10, 75));
            Assert.Equal(0.0, ParamDegorgementRules.CalculDoseMCR(null, 10, 75));
        }

        [Fact]
        public void ASugarMeltingNeedsItsBaseWineAndItsLiqueur()
        {
            var fonte = new FonteSucre();
            FonteSucreRules.Initialiser(fonte);
            Assert.Equal(TypeMvtDetailEnum.VinBase, fonte.VinBase.TypeMvtDetail);
            Assert.Equal(TypeMvtDetailEnum.LiqueurObtenue, fonte.Liqueur.TypeMvtDetail);
            Assert.False(FonteSucreRules.Controler(fonte).IsSuccess);
        }
    }
}
