using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Produits
{
    [Collection("GCServer")]
    public class SaisieFamVinAlcModuleTests
    {
        public SaisieFamVinAlcModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The wine family entry (SaisieFamVinAlcModule.ProposerModificationTypeBrasserie) gives each bonded warehouse the
        // brewery type chosen once the first beer family is saved: the warehouse goes to the hosted service, which writes it
        // to the database.
        [Fact]
        public void Job_BreweryTypeOfAWarehouseReachesTheDatabase()
        {
            var entrFisc = new EntrFisc { Id = Guid.NewGuid(), TypeBrasserie = TypeBrasserie.PetitesBrasseries };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IEntrFiscService>.Instance.SauverEntrFisc(entrFisc, new ContexteJournal()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
