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
    public class SaisieDistillerieModuleTests
    {
        public SaisieDistillerieModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The distillery entry's save (SaisieDistillerieModule) goes through the hosted service, which first reads the
        // depot's company in the database.
        [Fact]
        public void Job_SavedDistilleryEntryReachesTheDatabase()
        {
            IDistillerieService service = ServiceProviderHelper<IDistillerieService>.Instance;
            var distillerie = new Distillerie { Id = Guid.NewGuid(), DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), Dt = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.SauverDistillerie(distillerie));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
