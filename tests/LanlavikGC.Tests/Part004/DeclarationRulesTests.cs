using System;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004
{
    public class DeclarationRulesTests
    {
        private static readonly Campagne Campagne2023 = new Campagne { DtDebut = new DateTime(2023, 8, 1), DtFin = new DateTime(2024, 7, 31) };

        [Fact]
        public void DaiCountsTheMonthsFromTheFirstMovementToTheSeasonEnd()
        {
            // February to July inclusive.
            Assert.Equal(6, DAIRules.DeterminerNombreMoisAvecStockSelonPremierMouvement(new DateTime(2024, 2, 15), Campagne2023));
            Assert.Equal(12, DAIRules.DeterminerNombreMoisAvecStockSelonPremierMouvement(new DateTime(2023, 5, 1), Campagne2023));
        }

        [Fact]
        public void DaiRefusesAMissingSeasonAndCountsNothingAfterIt()
        {
            Assert.Throws<ArgumentNullException>(() => DAIRules.DeterminerNombreMoisAvecStockSelonPremierMouvement(DateTime.Today, null));
            Assert.Equal(0, DAIRules.DeterminerNombreMoisAvecStockSelonPremierMouvement(new DateTime(2024, 8, 1), Campagne2023));
        }

        [Fact]
        public void MovementModeFollowsTheTitleTypeAndAnUnknownTypeFallsBackOnTheFiscalState()
        {
            Assert.Equal(ParametreCst.ModeCirculation.Sous, ModeCircuRules.CalculModeCircu("Sous", ParametreCst.EtatFiscalLogeCode.SousCRD));
            Assert.Equal(ParametreCst.ModeCirculation.VinQPC, ModeCircuRules.CalculModeCircu("XX", ParametreCst.EtatFiscalLogeCode.SousCRD));
            Assert.Equal(ParametreCst.ModeCirculation.General, ModeCircuRules.CalculModeCircu("XX", "S"));
        }
    }
}
