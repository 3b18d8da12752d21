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
    // The regional settings' checks window hands each wine/spirit the domain's production municipalities, read through the
    // client cache from the hosted service, which runs its query on the unreachable database.
    [Collection("GCServer")]
    public class CommuneProductionUIServiceTests
    {
        public CommuneProductionUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_CommunesDeProductionDuDomaineLuesParLeCacheDuPoste()
        {
            var cache = new ParametreComptaMatDataProvider().CommuneProductionUIService;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => cache.DonnerListeCommunesProduction());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
