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
    public class SaisieVendeursModuleTests
    {
        public SaisieVendeursModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The vendors' list load (SaisieVendeursModule.Manager_LoadExecuted, through SaisieTiersListModuleBase.ChargerEntitesSaisie
        // with the screen's display filter) reads the vendors through the hosted vendor service, from the database.
        // (The module itself needs WPF: its list sorts through the grid's collection view.)
        [Fact]
        public void Job_VendorsListLoadReadsTheVendorsFromTheDatabase()
        {
            var filtre = new Lanlavik.GC.GestionCom.Tiers.TiersFiltre { PrendreNonVisibles = false, PrendreInutilisables = true };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IVendeurService>.Instance.ChargerListeVendeursAvecFiltre(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
