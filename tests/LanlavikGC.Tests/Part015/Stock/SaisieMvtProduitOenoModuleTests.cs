using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieMvtProduitOenoModuleTests
    {
        public SaisieMvtProduitOenoModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The oenological-product movement screen (SaisieMvtProduitOenoModule) saves its movement through the hosted
        // movement service, which first looks the movement up in the database.
        [Fact]
        public void Job_TheMovementSavedReachesTheDatabase()
        {
            IMvtProduitOenoService service = ServiceProviderHelper<IMvtProduitOenoService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.SauverMvtProduitOeno(new MvtProduitOeno { Id = Guid.NewGuid() }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The screen loads its cellar reference data (oenological products, their units, the containers) through the
        // client's CuverieDataProvider, which asks the hosted Cuverie reference-data service by the entities' type names.
        [Fact]
        public void Job_TheCellarReferenceDataAreAskedOfTheHostedService()
        {
            ICuverieDataProviderService service = ServiceProviderHelper<ICuverieDataProviderService>.Instance;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerDonneesReference(new List<string> { "ContenantListe", "PdtOeno", "UniteUtilPdtOeno" }, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
