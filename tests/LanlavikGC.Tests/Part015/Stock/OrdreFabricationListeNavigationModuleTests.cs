using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class OrdreFabricationListeNavigationModuleTests
    {
        public OrdreFabricationListeNavigationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The manufacturing orders' navigation list (OrdreFabricationListeNavigationModule) loads the orders its filter
        // keeps (planned, not finished, until the user changes it) through the hosted manufacturing-order service.
        [Fact]
        public void Job_ThePlannedManufacturingOrdersListReachesTheDatabase()
        {
            var liste = new OrdreFabricationListeNavigationModule();
            Assert.True(liste.FiltreModule.FiltreEntite.EstPrevu);
            Assert.False(liste.FiltreModule.FiltreEntite.EstTermine);

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => liste.ChargerListe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
