using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class ExpeditionServiceTests
    {
        [Fact]
        public void Job_ChargerExpedition_SansId_NouvelleExpeditionSansColisage()
        {
            bool paletteMultiDoc;
            BusinessResult br;

            Expedition expedition = new ExpeditionService().ChargerExpeditionParId(Guid.Empty, new List<Guid>(), ExpeditionChargementEnum.Colisage, out paletteMultiDoc, out br);

            Assert.True(br.IsSuccess);
            Assert.NotEqual(Guid.Empty, expedition.Id);
            Assert.Null(expedition.Nr);
            Assert.Empty(expedition.Colisages);
            Assert.False(paletteMultiDoc);
        }

        [Fact]
        public void Job_Sauver_SansExpedition_Refuse()
        {
            BusinessResult br;
            Assert.Throws<ArgumentNullException>(() => new ExpeditionService().Sauver(null, true, false, new List<DocumentBase>(), out br));
        }
    }

    public class PmpaServiceTests
    {
        [Fact]
        public void Job_PrixEdition_SansValorisation_LaisseLesPrix()
        {
            var ligne = new ImpressionStockIterationARTICLE { PrixProduit = 12.5 };
            var br = new BusinessResult();

            PmpaService.RenseignerPrixPourEdition(StockCst.TypeEditionSimplifieeStockEnum.StockGlobal, new List<ImpressionStockIterationARTICLE> { ligne },
                new ImpressionStockCritereFiltre(), new ImpressionStockOptions { Valorisation = StockCst.ValorisationEnum.SansValorisation }, br);

            Assert.True(br.IsSuccess);
            Assert.Equal(12.5, ligne.PrixProduit);
        }
    }

    // The production and shipment services, reached over the hosted server: their queries report the unreachable database.
    [Collection("GCServer")]
    public class ProductionExpeditionServicesHebergesTests
    {
        public ProductionExpeditionServicesHebergesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void AssertBaseInjoignable(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_Expeditions_ChargeLesExpeditionsDesDocuments()
        {
            BusinessResult br;
            AssertBaseInjoignable(() => ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeExpeditionLookup(new List<Guid> { Guid.NewGuid() }, false, out br));
        }

        [Fact]
        public void Job_Fabrication_ChargeUneFabrication()
        {
            BusinessResult br;
            AssertBaseInjoignable(() => ServiceProviderHelper<IFabricationService>.Instance.ChargerParId(Guid.NewGuid(), out br));
        }

        [Fact]
        public void Job_Habillage_ChargeLesHabillages()
        {
            AssertBaseInjoignable(() => ServiceProviderHelper<IHabillageService>.Instance.ChargerHabillages());
        }

        [Fact]
        public void Job_Pmpa_DonneLaPremiereDateARecalculer()
        {
            AssertBaseInjoignable(() => ServiceProviderHelper<IPmpaService>.Instance.DonnerPremiereDatePmpARecalculer());
        }

        [Fact]
        public void Job_Manipulations_ChargeLaListe()
        {
            AssertBaseInjoignable(() => ServiceProviderHelper<IManipulationService>.Instance.ChargerManipulationListe());
        }
    }
}
