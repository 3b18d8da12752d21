using System;
using System.Configuration;
using System.Data.SqlClient;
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
    // signature service ends at the database's connection.
    [Collection("GCServer")]
    public class SaisieParamSignatureModuleTests
    {
        public SaisieParamSignatureModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void FinitALaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_LoadingACompanysSettingsReachesTheSignatureService()
        {
            FinitALaBase(() => new SaisieParamSignatureModule().Charger(Guid.NewGuid()));
        }

        [Fact]
        public void Job_SavingAnInactiveSignatureSendsItsDeactivationToTheSignatureService()
        {
            FinitALaBase(() => SaisieParamSignatureModule.Sauver(new ParamSignature { SocieteId = Guid.NewGuid() }));
        }

        [Fact]
        public void Rule_AnActiveStoreSignatureNeedsItsCertificateBeforeAnyCall()
        {
            var sauvegarde = SaisieParamSignatureModule.Sauver(new ParamSignature { SocieteId = Guid.NewGuid(), EstSignatureActive = true, TypeSignature = TypeSignatureEnum.MagasinWindows });
            Assert.True(sauvegarde.HasViolations(BusinessErrorKindsCommon.SignatureNumerique.ChoixCertificatObligatoire));
        }
    }
}
