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
    public class SaisieBureauDouanesModuleTests
    {
        public SaisieBureauDouanesModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The customs offices' list load (SaisieBureauDouanesModule.Manager_LoadExecuted, through
        // SaisieTiersListModuleBase.ChargerEntitesSaisie with the screen's display filter) reads them through the hosted
        // customs office service, from the database. (The module itself needs WPF: its list sorts through the grid's view.)
        [Fact]
        public void Job_CustomsOfficesListLoadReadsThemFromTheDatabase()
        {
            var filtre = new TiersFiltre { PrendreNonVisibles = false, PrendreInutilisables = true };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanesAvecFiltre(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
