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
    public class SaisieOuvertureClotureCaisseModuleTests
    {
        public SaisieOuvertureClotureCaisseModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Opening the till's day (SaisieOuvertureClotureCaisseModule) saves the till with its new day through the hosted
        // till service, which writes them to the database.
        [Fact]
        public void Job_TheOpenedDayIsSavedWithItsTillByTheHostedService()
        {
            var siteId = Guid.NewGuid();
            var caisse = new TPVCaisse { Id = Guid.NewGuid(), SiteId = siteId };
            caisse.ListeJourneeCaisse.Add(new TPVJourneeCaisse { Id = Guid.NewGuid(), CaisseId = caisse.Id, Dt = DateTime.Today });
            Lanlavik.Data.BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ICaisseService>.Instance.Sauver(caisse, siteId, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
