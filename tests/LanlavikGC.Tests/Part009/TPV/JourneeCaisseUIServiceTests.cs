using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.TPV
{
    [Collection("GCServer")]
    public class JourneeCaisseUIServiceTests
    {
        public JourneeCaisseUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Before a cash movement is taken, the till's day of the site is looked up (is it open?): the service's cache
        // loads the last day of every till from the hosted till service, which reads them from the database.
        [Fact]
        public void Job_TillDayOfASiteIsReadByTheHostedTillServiceFromTheDatabase()
        {
            var service = new JourneeCaisseUIService();
            service.InvaliderListe();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerElementParSiteId(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
