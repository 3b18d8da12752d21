using System;
using System.Collections.Generic;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Agenda.Planning;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.GRC;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class GestionComRulesTests
    {
        private static List<ExerciceV1> Exercices()
        {
            return new List<ExerciceV1>
            {
                new ExerciceV1 { DtDeb = new DateTime(2023, 1, 1), DtFin = new DateTime(2023, 12, 31), Etat = EtatExerciceV1.Ouvert },
                new ExerciceV1 { DtDeb = new DateTime(2024, 1, 1), DtFin = new DateTime(2024, 12, 31), Etat = EtatExerciceV1.Ouvert },
                new ExerciceV1 { DtDeb = new DateTime(2025, 1, 1), DtFin = new DateTime(2025, 12, 31), Etat = EtatExerciceV1.Cloture },
            };
        }

        [Fact]
        public void ClosingDateIsCheckedAgainstTheLastOpenYear()
        {
            Assert.Equal(new DateTime(2024, 12, 31), ExerciceRules.DonnerDernierExerciceOuvert(Exercices()).DtFin);
            Assert.Equal(new DateTime(2023, 12, 31), ExerciceRules.DonnerPremierExerciceOuvert(Exercices()).DtFin);

            Assert.True(ExerciceRules.ControlerDateExercicePourCloture(new DateTime(2024, 6, 1), Exercices()).IsSuccess);
            var bientot = ExerciceRules.ControlerDateExercicePourCloture(new DateTime(2024, 12, 5), Exercices());
            Assert.True(bientot.IsSuccess);
            Assert.True(bientot.HasViolations(BusinessErrorKindsGestionCom.Exercice.ExerciceBientotATerme));
            var aTerme = ExerciceRules.ControlerDateExercicePourCloture(new DateTime(2025, 1, 2, 10, 0, 0), Exercices());
            Assert.True(aTerme.HasViolations(BusinessErrorKindsGestionCom.Exercice.ExerciceATerme));
            Assert.Throws<InvalidOperationException>(() => ExerciceRules.DonnerDernierExerciceOuvert(new List<ExerciceV1>()));
        }

        [Fact]
        public void PlanningNeedsWorkingDaysAndValidHours()
        {
            var planning = new ParamPlanning
            {
                PremierJourTravail = DayOfWeek.Monday,
                HeureDebut = TimeSpan.FromHours(8),
                HeureFin = TimeSpan.FromHours(18),
            };
            planning.JoursTravail.AddRange(new[] { DayOfWeek.Monday, DayOfWeek.Tuesday });
            Assert.True(ParamPlanningRules.Valider(planning).IsSuccess);

            planning.JoursTravail.Clear();
            planning.HeureFin = TimeSpan.FromHours(25);
            var br = ParamPlanningRules.Valider(planning);
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.ListeVide));
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.IndexHorsListe));
            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte));
        }

        [Fact]
        public void CrmPeriodMustNotEndBeforeItStarts()
        {
            var periode = new PeriodeGRC { DateDebut = new DateTime(2024, 3, 10, 15, 0, 0), DateFin = new DateTime(2024, 3, 10, 9, 0, 0) };
            Assert.True(PeriodeGRCRules.Valider(periode).IsSuccess);

            periode.DateFin = new DateTime(2024, 3, 9);
            Assert.True(PeriodeGRCRules.Valider(periode).HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut));
        }
    }
}
