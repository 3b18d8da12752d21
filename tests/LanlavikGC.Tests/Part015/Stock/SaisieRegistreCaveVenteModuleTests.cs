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
    public class SaisieRegistreCaveVenteModuleTests
    {
        public SaisieRegistreCaveVenteModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The cellar register sales entry's save (SaisieRegistreCaveVenteModule, through the module's ServiceFor) goes through
        // the hosted register sales service, now hosted by the server start, which numbers the entry in the database.
        [Fact]
        public void Job_NewCellarRegisterSaleReachesTheDatabase()
        {
            var vente = new RegistreCaveVente { Id = Guid.NewGuid(), Dt = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IRegistreCaveVenteService>.Instance.Sauver(vente));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
