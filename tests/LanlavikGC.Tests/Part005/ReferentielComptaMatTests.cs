using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    /// <summary>The excise reference lookups' lists and the bonded-warehouse navigation list, through the hosted services.</summary>
    [Collection("GCServer")]
    public class ReferentielComptaMatTests
    {
        public ReferentielComptaMatTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void FinitALaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_ReferenceListOfALookupReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult br;
            FinitALaBase(() => ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeRevendicCru(out br));
        }

        [Fact]
        public void Job_BondedWarehouseNavigationListLoadsThroughTheHostedServiceAndEndsAtTheDatabase()
        {
            FinitALaBase(() => new EntrFiscListeNavigationModule().Charger());
        }
    }
}
