using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieDegorgementModuleTests
    {
        public SaisieDegorgementModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The disgorging entry's view reads the dossier's disgorging settings when it opens (DegorgementView's Initialized,
        // through the client cache ParamDegorgementUIService), which loads them from the hosted disgorging settings service
        // and its database.
        [Fact]
        public void Job_DisgorgingSettingsAreLoadedFromTheDatabase()
        {
            var service = new ParamDegorgementUIService();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerElement());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
