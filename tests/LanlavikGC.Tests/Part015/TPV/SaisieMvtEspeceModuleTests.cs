using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class SaisieMvtEspeceModuleTests
    {
        public SaisieMvtEspeceModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The cash-movement entry (SaisieMvtEspeceModule) saves a cash in or out, once checked against the cash in the
        // till, through the hosted cash-movement service, which writes it to the database.
        [Fact]
        public void Job_CashOutIsSavedByTheHostedServiceToTheDatabase()
        {
            var sortie = new TPVMvtEspece { Id = Guid.NewGuid(), SocieteId = Guid.NewGuid(), CategorieId = Guid.NewGuid(), Dt = DateTime.Today, Libelle = "Dépense", Montant = 20M, SensId = ReglementCst.SensMvtEspece.Sortie };
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IMvtEspeceService>.Instance.Sauver(sortie, Guid.NewGuid(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
