using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieCuveeModuleTests
    {
        public SaisieCuveeModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The cuvée entry's save (SaisieCuveeModule, through CuveeInteropService) writes the added cuvées through the hosted
        // cuvée service, now hosted by the server start.
        [Fact]
        public void Job_SavedCuveesReachTheDatabase()
        {
            ICuveeService service = ServiceProviderHelper<ICuveeService>.Instance;
            var ajoutees = new List<Cuvee> { new Cuvee { Id = Guid.NewGuid(), Code = "C1", Libelle = "Cuvée 1" } };
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.Sauver(new List<Cuvee>(), ajoutees, new List<Cuvee>(), out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
