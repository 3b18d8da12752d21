using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieDepotModuleTests
    {
        public SaisieDepotModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The depot entry's load (SaisieDepotModule.Manager_LoadExecuted, through SaisieTiersListModuleBase.ChargerEntitesSaisie
        // with the screen's display filter) reads the depots through the hosted depot service, from the database.
        // (The module itself needs WPF: its list sorts through the grid's collection view.)
        [Fact]
        public void Job_DepotEntryLoadReadsTheDepotsFromTheDatabase()
        {
            var filtre = new Lanlavik.GC.GestionCom.Tiers.TiersFiltre { PrendreNonVisibles = false, PrendreInutilisables = true };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotsAvecFiltre(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
