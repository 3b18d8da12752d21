using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class SaisieClientModuleTests
    {
        public SaisieClientModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The till's customer entry (TPV.SaisieClientModule, on save) first asks the hosted client service for the new
        // customer's code and accounting account from its name, first name and family; the service first looks the customer
        // up in the database, before anything is stored.
        [Fact]
        public void Job_TillCustomerCodeIsAskedOfTheHostedServiceBeforeTheSave()
        {
            var personne = new PersonnePhysique { Description = new PersonnePhysiqueDescription { NomUsage = "Martin" }, Prenom = "Anne" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IClientService>.Instance.GererCodeClientEtCompteComptable(personne, null, Guid.NewGuid(), null));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
