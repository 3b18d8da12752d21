using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The CRM planning dashboard (SaisieTableauBordPlanningModule.AppliquerFiltre) reads the events of its filter for the
    // customers through IGRCStreamingService.ChargerListeEvenements: the hosted service reads them from the base.
    [Collection("GCServer")]
    public class SaisieTableauBordPlanningModuleTests
    {
        public SaisieTableauBordPlanningModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheDashboardsEventsOfItsFilterAreReadFromTheDatabase()
        {
            var parametres = new EvenementGRCParameters { TypeTiers = TypeTiersEnum.Client, Filtre = new FiltreTableauBordGRC() };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerListeEvenements(parametres));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
