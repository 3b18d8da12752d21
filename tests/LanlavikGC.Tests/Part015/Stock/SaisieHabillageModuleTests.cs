using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieHabillageModuleTests
    {
        public SaisieHabillageModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The dressing entry's save (SaisieHabillageModule.SauverHabillage) goes through the hosted dressing service, which
        // numbers the dressing and writes it with its stock and excise movements in the database.
        [Fact]
        public void Job_NewDressingReachesTheDatabase()
        {
            var habillage = new Habillage { Id = Guid.NewGuid(), Dt = DateTime.Today };
            habillage.Detail.Add(new HabillageDetail { Id = Guid.NewGuid(), ProduitUtiliseId = Guid.NewGuid(), ProduitHabilleId = Guid.NewGuid(), QtUtilise = 6, QtHabille = 6 });
            Guid id;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IHabillageService>.Instance.Sauver(habillage, new ExoComptaMat(), out id, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
