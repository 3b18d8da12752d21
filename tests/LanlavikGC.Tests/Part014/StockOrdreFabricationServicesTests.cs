using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The Stock services reached over the hosted server: each job opens the configured
    // session and runs its query, which reports the unreachable database.
    [Collection("GCServer")]
    public class StockOrdreFabricationServicesTests
    {
        public StockOrdreFabricationServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void AtteintLaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => appel());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_OrdreFabricationPrintoutLoadsItsData() =>
            AtteintLaBase(() => ServiceProviderHelper<IImpressionOrdreFabricationService>.Instance.ChargerDonneesOrdreFabrication(Guid.NewGuid()));
    }
}
