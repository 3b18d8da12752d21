using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class ConcertoServicesTests
    {
        public ConcertoServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedConcertoSettingsLoadQueriesTheDomainAndReportsTheUnreachableDatabase()
        {
            IParamConcertoService service = ServiceProviderHelper<IParamConcertoService>.Instance;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.Charger(out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
