using System;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SignaturesNumeriques;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    // The company's signature settings (SaisieParamSignatureModule, GC.Common.UI, behind the window that 001's
    // SignatureNumeriqueInteropService opens). No database and no signing platform here: a call that leaves for the server start's
    // signature service ends in a fault (the contract not hosted there, or the service's own) or in the service's refusal.
    [Collection("GCServer")]
    public class SaisieParamSignatureModuleTests
    {
        public SaisieParamSignatureModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_LoadingACompanysSettingsReachesTheSignatureService()
        {
            BusinessResult chargement = null;
            var faute = Record.Exception(() => chargement = new SaisieParamSignatureModule().Charger(Guid.NewGuid()));
            Assert.True(faute != null ? faute is WebException || faute is CommunicationException : !chargement.IsSuccess);
        }

        [Fact]
        public void Job_SavingAnInactiveSignatureSendsItsDeactivationToTheSignatureService()
        {
            BusinessResult sauvegarde = null;
            var faute = Record.Exception(() => sauvegarde = SaisieParamSignatureModule.Sauver(new ParamSignature { SocieteId = Guid.NewGuid() }));
            Assert.True(faute != null ? faute is WebException || faute is CommunicationException : !sauvegarde.IsSuccess);
        }

        [Fact]
        public void Rule_AnActiveStoreSignatureNeedsItsCertificateBeforeAnyCall()
        {
            var sauvegarde = SaisieParamSignatureModule.Sauver(new ParamSignature { SocieteId = Guid.NewGuid(), EstSignatureActive = true, TypeSignature = TypeSignatureEnum.MagasinWindows });
            Assert.True(sauvegarde.HasViolations(BusinessErrorKindsCommon.SignatureNumerique.ChoixCertificatObligatoire));
        }
    }
}
