using System;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;
using KindsCuverie = Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;

namespace LanlavikGC.Tests.Part013
{
    public class ChaptalisationRulesTests
    {
        /// <summary>A tank chaptalisation by liqueur drawn from the base wine's own tank, without sugar content: both refused, the strengths pass.</summary>
        [Fact]
        public void Job_TankChaptalisationByLiqueurChecks()
        {
            Guid cuve = Guid.NewGuid();
            var chapta = new Lanlavik.GC.Cuverie.Interventions.Chaptalisation
            {
                TavAvantChapta = 10m, TavApresChapta = 11m, ProduitReferenceChaptalisationId = "REF",
                VinBase = new MvtDetail { ContenuAvantMvtId = cuve },
                Liqueur = new MvtDetail { ContenuAvantMvtId = cuve },
                VinObtenu = new MvtDetail { ContenuAvantMvtId = Guid.NewGuid() },
            };

            var br = ChaptalisationRules.ControlerChaptalisationCuve(chapta, TypeAdditionEnum.Liqueur, null,
                new ProduitReferenceChaptalisation { DateDebut = new DateTime(2020, 1, 1) }, new DateTime(2024, 9, 20));

            Assert.True(br.HasViolations(KindsCuverie.Chaptalisations.CuveVinBaseEtLiqueurIdentique));
            Assert.True(br.HasViolations(KindsCuverie.Chaptalisations.TeneurSucreObligatoire));
            Assert.False(br.HasViolations(KindsCuverie.Chaptalisations.LiqueurObligatoire));
            Assert.False(br.HasViolations(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Chaptalisation.TavAvantSuperieurTavApres));
        }
    }
}
