using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part004.Services
{
    // Before a definitive DRM print, the end-of-campaign inventory is checked through the hosted service: only with the stock
    // module, whose inventory it looks for in the database.
    [Collection("GCServer")]
    public class InventaireFinCpgServiceTests
    {
        public InventaireFinCpgServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void SansModuleStocks_RienAVerifier()
        {
            BusinessResult resultat = ServiceProviderHelper<IInventaireFinCpgService>.Instance.VerifierCoherenceInventaireFinCampagne(new DateTime(2026, 8, 1), Guid.NewGuid(), true, false);
            Assert.True(resultat.IsSuccess);
        }

        [Fact]
        public void AvecModuleStocks_InventaireCherche()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IInventaireFinCpgService>.Instance.VerifierCoherenceInventaireFinCampagne(new DateTime(2026, 8, 1), Guid.NewGuid(), true, true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
