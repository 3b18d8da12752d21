using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    /// <summary>The excise-accounting services that the documents write their movements through, hosted by the GC server.</summary>
    [Collection("GCServer")]
    public class ComptaMatServicesTests
    {
        public ComptaMatServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedMovementLoadOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            IMvtComptaMatService service = ServiceProviderHelper<IMvtComptaMatService>.Instance;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerMvtComptaMat(Guid.NewGuid(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_HostedCampaignFindOrCreateOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            ICampagneService service = ServiceProviderHelper<ICampagneService>.Instance;
            BusinessResult br;
            var exercice = new ExoComptaMat { DtDebut = new DateTime(2026, 1, 1), DtFin = new DateTime(2026, 12, 31) };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.TrouverOuCreerCampagne(Guid.NewGuid(), new DateTime(2026, 3, 1), exercice, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The period TrouverOuCreerCampagne gives a campaign it creates (DRMRules.PeriodeCampagne).
        [Fact]
        public void Rule_CampaignOfAWineCampaignWarehouseRunsFromAugustToJuly()
        {
            DateTime debut, fin;
            DRMRules.PeriodeCampagne(ParametreCst.PeriodiciteCampagneEnum.CampagneViticole, new DateTime(2026, 3, 1), null, null, out debut, out fin);
            Assert.Equal(new DateTime(2025, 8, 1), debut);
            Assert.Equal(new DateTime(2026, 7, 31), fin);
        }

        [Fact]
        public void Rule_CampaignOutsideTheKnownAccountingYearTakesItsMonthsAroundTheDate()
        {
            DateTime debut, fin;
            var exercice = new ExoComptaMat { DtDebut = new DateTime(2024, 7, 1), DtFin = new DateTime(2025, 6, 30) };
            DRMRules.PeriodeCampagne(ParametreCst.PeriodiciteCampagneEnum.ExerciceComptable, new DateTime(2026, 3, 1), exercice, null, out debut, out fin);
            Assert.Equal(new DateTime(2025, 7, 1), debut);
            Assert.Equal(new DateTime(2026, 6, 30), fin);
        }
    }
}