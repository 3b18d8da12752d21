using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    public class ClientServicesTests
    {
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
