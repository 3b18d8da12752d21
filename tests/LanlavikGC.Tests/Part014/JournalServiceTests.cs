using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class JournalServiceTests
    {
        private readonly GCServerEnCours _serveur;

        public JournalServiceTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        private static ContexteJournal Contexte()
        {
            return new ContexteJournal { CodeSite = "S1", CodeSociete = "SOC", UserCode = "ADM", ComputerName = "POSTE\\adm" };
        }

        /// <summary>A report whose type is none of the GC's treatment types is refused before anything is written.</summary>
        [Fact]
        public void Job_HostedJournalRefusesAReportOfNoGCTreatmentType()
        {
            TreatmentReport report = JournalRules.CreerEvenementJournal(Contexte(), "Essai", CommonCst.GCTreatmentTypeEnum.ParamStock);
            report.TreatmentTypeId = -1;

            BusinessResult resultat = _serveur.Canal<IJournalService>().AjouterTreatmentReport(report, Contexte(), true);

            Assert.False(resultat.IsSuccess);
            Assert.True(resultat.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
        }

        /// <summary>A report that starts after it ends is refused; the check names both faults of a list at once.</summary>
        [Fact]
        public void ErrorPath_ReportEndingBeforeItStartsIsRefused()
        {
            TreatmentReport report = JournalRules.CreerEvenementJournal(Contexte(), "Essai", CommonCst.GCTreatmentTypeEnum.ClotureMensuelleTPV);
            report.EndDate = report.StartDate.AddMinutes(-1);

            BusinessResult resultat = new JournalService().AjouterListeTreatmentReport(new List<TreatmentReport> { report }, Contexte(), true);

            Assert.True(resultat.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DtDebutSupDtFin));
            Assert.False(resultat.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
        }
    }
}
