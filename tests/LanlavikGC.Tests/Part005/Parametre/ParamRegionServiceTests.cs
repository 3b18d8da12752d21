using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Parametre
{
    // The regional details window saves a custom regional setting's details for the bonded warehouse over the hosted server,
    // in one session, which reports the unreachable database.
    [Collection("GCServer")]
    public class ParamRegionServiceTests
    {
        public ParamRegionServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_DetailsDuParametrageRegionalPersonnaliseEnregistres()
        {
            var paramRegion = new ParamRegion
            {
                Id = "PERSO",
                ParamRegionDetails = new ParamRegionDetails { PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.MEN, TauxPerteEmbouteillage = 0.5m },
            };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IParamRegionService>.Instance.SauverDetailParamRegion(paramRegion, Guid.NewGuid(), out _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
