using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    [Collection("GCServer")]
    public class CoordonneesServiceTests
    {
        public CoordonneesServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The appointment screen's read of a third party's phones goes through the hosted service to the database.
        [Fact]
        public void Job_HostedPhonesOfAThirdPartyReachTheDatabase()
        {
            ICoordonneesService service = ServiceProviderHelper<ICoordonneesService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerTelephonesParTiersId(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
