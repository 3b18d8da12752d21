using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Parametre
{
    // On saving the regional settings' checks, each wine's degree range is read through the client cache from the hosted
    // service, which computes it from the recorded degrees on the unreachable database.
    [Collection("GCServer")]
    public class VinAlcIntervalleDegreUIServiceTests
    {
        public VinAlcIntervalleDegreUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_IntervalleDeDegreDuVinLuParLeCacheDuPoste()
        {
            var cache = new ParametreComptaMatDataProvider().VinAlcIntervalleDegreUIService;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => cache.DonnerElement(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
