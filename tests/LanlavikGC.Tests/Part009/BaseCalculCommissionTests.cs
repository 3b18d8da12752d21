using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The commission bases' cache loads the system resources from the hosted server, whose query reports the unreachable database.
    [Collection("GCServer")]
    public class BaseCalculCommissionTests
    {
        public BaseCalculCommissionTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_CommissionBasesLoadFromTheSystemResources()
        {
            var service = new BaseCalculCommisionUIService();
            service.InvaliderListe();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerListe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
