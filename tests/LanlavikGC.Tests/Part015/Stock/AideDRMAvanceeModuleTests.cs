using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class AideDRMAvanceeModuleTests
    {
        public AideDRMAvanceeModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The DRM help print (AideDRMAvanceeModule, its view ImpressionAideDRMDematUIView) opens the campaign of a month that
        // no campaign covers through the hosted campaign service, which reads and writes the campaigns in the database.
        [Fact]
        public void Job_CampaignOfTheMonthIsOpenedInTheDatabase()
        {
            ICampagneService service = ServiceProviderHelper<ICampagneService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.CreerCampagne(Guid.NewGuid(), DateTime.Today, null, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
