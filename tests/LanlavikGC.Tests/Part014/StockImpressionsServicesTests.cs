using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The Stock services reached over the hosted server: each job opens the configured
    // session and runs its query, which reports the unreachable database.
    [Collection("GCServer")]
    public class StockImpressionsServicesTests
    {
        public StockImpressionsServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void AtteintLaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => appel());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DegorgementPrintoutLoadsItsData() =>
            AtteintLaBase(() => ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerDonneesDegorgement(Guid.NewGuid()));

        [Fact]
        public void Job_FonteSucrePrintoutLoadsItsData() =>
            AtteintLaBase(() => ServiceProviderHelper<IImpressionFonteSucreService>.Instance.ChargerDonneesFonteSucre(Guid.NewGuid()));

        [Fact]
        public void Job_HabillagePrintoutLoadsItsSingleFields() =>
            AtteintLaBase(() => ServiceProviderHelper<IImpressionHabillageService>.Instance.ChargerChampsUniques(Guid.NewGuid()));

        [Fact]
        public void Job_MisesBtPrintoutLoadsItsSingleFields() =>
            AtteintLaBase(() => ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerChampsUniques(Guid.NewGuid()));

        [Fact]
        public void Job_CellarRegisterSettingsLoad() =>
            AtteintLaBase(() => ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.ChargerRegCaveParamDomaine(out BusinessResult _));

        [Fact]
        public void Job_StockUnitListLoads() =>
            AtteintLaBase(() => ServiceProviderHelper<IStockParamFixeService>.Instance.ChargerListeUniteStock(out BusinessResult _));
    }
}
