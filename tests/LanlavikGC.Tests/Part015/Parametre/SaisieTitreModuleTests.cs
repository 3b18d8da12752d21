using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Parametre
{
    [Collection("GCServer")]
    public class SaisieTitreModuleTests
    {
        public SaisieTitreModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The titles screen (SaisieTitreModule, the third parties' "civilités") loads as it opens: it reads the titles through
        // the hosted third parties' settings service (IParametresTiersService.LireListeTitres), from the database.
        [Fact]
        public void Job_TheTitlesScreenReadsThemThroughTheHostedService()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new SaisieTitreModule());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
