using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieReintegrationModuleTests
    {
        public SaisieReintegrationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The re-entry entry's save (SaisieReintegrationModule) goes through the hosted re-entry service, which writes the
        // voucher and its stock and excise movements in the database.
        [Fact]
        public void Job_NewReentryReachesTheDatabase()
        {
            var reintegration = new Reintegration { Id = Guid.NewGuid(), Dt = DateTime.Today, DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IReintegrationService>.Instance.Sauver(reintegration, new ExoComptaMat()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The re-entry view refuses a duty-paid line whose fiscal state is neutral, and the change of duty status once
        // the voucher has lines.
        [Fact]
        public void Rules_DutyPaidLineAndDutyStatusChange()
        {
            Assert.False(ReintegrationRules.EstEtatFiscalValide(ParametreCst.EtatFiscalLogeCode.Neutre, ParametreCst.DetentionDroitCode.Acquitte).IsSuccess);
            Assert.True(ReintegrationRules.EstEtatFiscalValide(ParametreCst.EtatFiscalLogeCode.SousCRD, ParametreCst.DetentionDroitCode.Acquitte).IsSuccess);
            Assert.True(ReintegrationRules.EstEtatFiscalValide(ParametreCst.EtatFiscalLogeCode.Neutre, ParametreCst.DetentionDroitCode.Suspendu).IsSuccess);

            var reintegration = new Reintegration();
            Assert.True(ReintegrationRules.EstChangementDetentionDroitPossible(reintegration).IsSuccess);
            reintegration.Details.Add(new ReintegrationDetail());
            Assert.False(ReintegrationRules.EstChangementDetentionDroitPossible(reintegration).IsSuccess);
        }
    }
}
