using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class CommuneLookupModuleTests
    {
        public CommuneLookupModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The till customer's town list (CommuneLookupModule) asks the towns data provider (CFGIPAdresseDataProvider) for the
        // towns starting with the postcode typed; the hosted address service reads them from the directory's addresses.
        [Fact]
        public void Job_TheTownsAreReadThroughTheHostedAddressService()
        {
            var module = new CommuneLookupModule();
            module.Params.Entity.CP = "51";

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.LoadItems());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
