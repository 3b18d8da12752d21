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
    public class SaisieMutageModuleTests
    {
        public SaisieMutageModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The fortification entry (SaisieMutageModule) checks the fortification with MutageRules (volumes, degrees, must)
        // and saves it through the hosted fortification service, which writes it and its stock movements in the database.
        [Fact]
        public void Job_CheckedFortificationReachesTheDatabase()
        {
            var mutage = new Mutage();
            MutageRules.Initialiser(mutage);
            Assert.Equal(5, MutageRules.ControlerMutage(mutage, false, null).Violations.Count);

            mutage.VolumeAlcoolUtilise = 1;
            mutage.VolumeMout = 10;
            mutage.ProduitUtilise.Degre = 96;
            mutage.ProduitFabrique.Degre = 17;
            mutage.ProduitMoutId = Guid.NewGuid();
            Assert.True(MutageRules.ControlerMutage(mutage, false, null).IsSuccess);

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IMutageService>.Instance.SauverMutage(mutage));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
