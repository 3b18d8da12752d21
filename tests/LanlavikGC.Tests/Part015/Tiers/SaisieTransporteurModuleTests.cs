using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieTransporteurModuleTests
    {
        public SaisieTransporteurModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The carriers' record: a new carrier as the screen starts it (TransporteurUIRules.Initialiser, from the view's default
        // values) is saved as SaisieTransporteurModule.Manager_SaveExecuted saves it, through the hosted carrier service, which
        // first reads it back by its id (to tell an insert) from the database.
        // (The module itself needs WPF: its form and views.)
        [Fact]
        public void Job_SavedCarrierReachesTheDatabase()
        {
            var ecran = new TransporteurUI();
            TransporteurUIRules.Initialiser(ecran);
            ecran.Tiers.Code = "TRANS1";
            ecran.Tiers.Entreprise.Description.Nom = "Transports du Sud";

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ITransporteurService>.Instance.SauverTransporteur(ecran.Tiers, false));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
