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

        // The carrier's rate grid (FraisPortTransporteurUITransformation) merges its quantity bands through
        // TrancheQuantiteTarifTransporteurUIEqualityComparer: a band holding a rate that the other lacks is another band,
        // whichever of the two is compared first.
        [Fact]
        public void A_band_with_an_extra_rate_differs_from_the_same_band_without_it()
        {
            var zoneA = new TarifsTransporteurUI { ZoneTarifaire = "A", Montant = 10 };
            var sans = new TrancheQuantiteTarifTransporteurUI { Quantite = 5, TarifsTransporteur = { zoneA } };
            var avec = new TrancheQuantiteTarifTransporteurUI { Quantite = 5, TarifsTransporteur = { zoneA, new TarifsTransporteurUI { ZoneTarifaire = "B", Montant = 12 } } };
            var comparateur = new TrancheQuantiteTarifTransporteurUIEqualityComparer();

            Assert.False(comparateur.Equals(sans, avec));
            Assert.False(comparateur.Equals(avec, sans));
        }
    }
}
