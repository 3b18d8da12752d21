using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    [Collection("GCServer")]
    public class ExpeditionChargementTests
    {
        public ExpeditionChargementTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The shipment entry's load of a saved shipment (ExpeditionTransformation.ExpeditionVersExpeditionUI) reads the
        // shipment's documents through the document client service, from the hosted document service and the database.
        [Fact]
        public void Job_LoadedShipmentReadsItsDocumentsFromTheDatabase()
        {
            var expedition = new Expedition { Id = Guid.NewGuid(), Nr = 7, DtExpedition = DateTime.Today };
            expedition.DocumentsExpeditions.Add(new DocumentExpedition { DocumentId = Guid.NewGuid() });
            BusinessResult resultat;

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ExpeditionTransformation.ExpeditionVersExpeditionUI(
                expedition, new ProduitBaseUIService(), new DocumentUIService(), new ClientBaseUIService(),
                new PaletteUIService(), new PaletteStdUIService(), out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
