using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class TiersServicesTests
    {
        public TiersServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedDeliveryAddressCheckOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            IAdresseLivraisonService service = ServiceProviderHelper<IAdresseLivraisonService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ExisterAdresseLivraison(Guid.NewGuid(), true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_CustomerDeliveryAddressesLoadOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            var parametres = new AdressesLivraisonChargerParameters { TiersId = Guid.NewGuid(), TypeTiers = TypeTiersEnum.Cli };
            Assert.Throws<SqlException>(() => new AdresseLivraisonStreamingService().ChargerAdressesLivraisonsParTiersId(parametres));
        }

        [Fact]
        public void CustomerReportFieldsAskForTheirLoadGroupsAndIgnoreUnknownFields()
        {
            var champs = new List<RGChampBase>
            {
                new RGChampBase { NomId = "code" },
                new RGChampBase { NomId = ClientInteropBaseRGChampCst.GLNLivraison },
                new RGChampBase { NomId = "Inconnu" },
            };
            Assert.Equal(ClientChargementEnum.DonnesCommercialesTiers | ClientChargementEnum.Gln, ClientBaseTransformation.ChargementEnum(champs));
        }

        [Fact]
        public void CampaignCostIsSharedAmongItsCustomersAndIsZeroWithoutCustomers()
        {
            Assert.Equal(250m, ActionCommercialeStatistiquesRules.CoutRevientClient(new ActionCommercialeStatistiquesSynthese { CoutRevient = 1000m, NombreClients = 4 }));
            Assert.Equal(0m, ActionCommercialeStatistiquesRules.CoutRevientClient(new ActionCommercialeStatistiquesSynthese { CoutRevient = 1000m, NombreClients = 0 }));
        }
    }
}
