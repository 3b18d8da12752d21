using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    // In the GC server's collection: the feature activations' process cache is shared with the hosted service's test.
    [Collection("GCServer")]
    public class ClientServicesTests
    {
        public ClientServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void AtteintLaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => appel());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_TheRightsManagerAsksTheHostedServiceWhetherTheHistoryPurgeIsOn()
        {
            var service = new ActivationFonctionnaliteUIService();
            service.InvaliderListe();
            AtteintLaBase(() => service.EstFonctionnaliteActive(CommonCst.ActivationFonctionnalite.PurgeHistorique));
        }

        [Fact]
        public void Job_TheDossierAsksTheHostedServiceForAnElectronicDRMWarehouse() =>
            AtteintLaBase(() => UIContextBase<InfosDossierUIContext>.DefaultContext.VerifierEntrFiscDemat());

        [Fact]
        public void AFeatureIsActiveByItsCodeInAnyCaseOnceTheListIsLoaded()
        {
            var service = new ActivationFonctionnaliteUIService();
            Assert.True(service.AjouterListeAuCache(new List<ActivationFonctionnalite>
            {
                new ActivationFonctionnalite { Fonctionnalite = "PURGE", EstActive = true },
                new ActivationFonctionnalite { Fonctionnalite = "ARCHIVE", EstActive = false },
            }));

            Assert.True(service.EstFonctionnaliteActive("purge").Value);
            Assert.False(service.EstFonctionnaliteActive("ARCHIVE").Value);
            var inconnue = service.EstFonctionnaliteActive("INCONNUE");
            Assert.True(inconnue.IsSuccess);
            Assert.False(inconnue.Value);
        }

        [Fact]
        public void SignInByCodeInformationIsGivenOnlyOnce()
        {
            GCByCodeAuthenticationInfoProvider.SetDomainInfoPourReentrer(12, "CLI", "DATASET");
            GCByCodeAuthenticationInfoProvider.SetAuthenticationInfoPourReentrer("user", "pass");
            var provider = new GCByCodeAuthenticationInfoProvider();

            var premiere = provider.GetAuthenticationInfo();
            Assert.Equal("DATASET", premiere.DomainDataSetLabel);
            Assert.Equal(12, premiere.AuthenticationInfo.DomainId);
            Assert.Equal("user", premiere.AuthenticationInfo.UserLogin);

            Assert.Null(provider.GetAuthenticationInfo().AuthenticationInfo);
        }

        [Fact]
        public void AFunctionIsAllowedOnlyOnceActivated()
        {
            Assert.False(ManagerDroitsGC.Droit("TEST001.INCONNUE"));
            FunctionManagerHelper.MiseAJourFonction("TEST001.F", true);
            Assert.True(ManagerDroitsGC.Droit("TEST001.F"));
            FunctionManagerHelper.MiseAJourFonction("TEST001.F", false);
            Assert.False(ManagerDroitsGC.Droit("TEST001.F"));
        }
    }
}
