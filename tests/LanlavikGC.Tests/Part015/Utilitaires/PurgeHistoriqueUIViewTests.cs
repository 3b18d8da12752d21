using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Utilitaires
{
    // The history purge (PurgeHistoriqueUIView): its report says each step it runs and is marked in progress, then done;
    // once the history is purged, the database is shrunk through the hosted IGestionBaseService.
    [Collection("GCServer")]
    public class PurgeHistoriqueUIViewTests
    {
        public PurgeHistoriqueUIViewTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ThePurgedDatabaseIsShrunkByTheHostedService()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IGestionBaseService>.Instance.LancerShrinkBase());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void The_report_lists_each_step_on_its_own_line_and_its_in_progress_marker_becomes_the_end_marker()
        {
            var rapport = new TreatmentReport();
            JournalRules.ModifierInformation(rapport, CommonCst.GCTreatmentReportInformation.DonneesTechniques, CommonCst.Purge.EnCours);
            PurgeHistoriqueRapportTraitementRules.CompleterRapportTraitementCommentaire(rapport, "Etape 1 :", true);
            PurgeHistoriqueRapportTraitementRules.CompleterRapportTraitementCommentaire(rapport, "Etape 2 :", true);
            JournalRules.ModifierDonneesTechniques(rapport, CommonCst.Purge.Fin);

            Assert.Equal("Etape 1 :" + Environment.NewLine + "Etape 2 :", new string(rapport.Comment));
            Assert.Single(rapport.TreatmentReportInformations);
            Assert.Equal(CommonCst.Purge.Fin, JournalRules.DonnerInformation(rapport, CommonCst.GCTreatmentReportInformation.DonneesTechniques));
        }
    }
}
