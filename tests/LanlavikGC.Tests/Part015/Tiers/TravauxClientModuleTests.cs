using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class TravauxClientModuleTests
    {
        public TravauxClientModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The customer works search (TravauxClientModule.ChargerListe) sends its filter, serialized in a stream, to the hosted
        // customer streaming service (ChargerClientListeAvecFiltreTravaux), which reads the customers of the filter from the base.
        [Fact]
        public void Job_CustomerWorksSearchReachesTheHostedServiceWithItsFilter()
        {
            var filtre = TravauxClientFournisseurRules.InitialiserFiltre(TypeTiersEnum.Client, new[] { new MoyenContact { Code = "TEL" } });
            using (var flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(TravauxClientFournisseurFiltre)).WriteObject(flux, filtre);
                flux.Position = 0;
                var parametres = new TravauxClientListeChargerParameters { InfosACharger = InfosAChargerClientFournisseurListeEnum.Aucune, InStream = flux };

                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                    ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListeAvecFiltreTravaux(parametres));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            }
        }
    }
}
