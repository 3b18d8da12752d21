using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieRepresentantsModuleTests
    {
        public SaisieRepresentantsModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The representatives' list load (SaisieRepresentantsModule.Manager_LoadExecuted, through SaisieTiersListModuleBase.
        // ChargerEntitesSaisie with the screen's display filter) reads them through the hosted representative service, from the database.
        // (The module itself needs WPF: its list sorts through the grid's collection view.)
        [Fact]
        public void Job_RepresentativesListLoadReadsThemFromTheDatabase()
        {
            var filtre = new Lanlavik.GC.GestionCom.Tiers.TiersFiltre { PrendreNonVisibles = false, PrendreInutilisables = true };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IRepresentantService>.Instance.ChargerRepresentantsAvecFiltre(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
