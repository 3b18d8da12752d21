using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieInventaireModuleTests
    {
        public SaisieInventaireModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Before its wizard opens, the inventory looks for excise movements of its depots' fiscal warehouses dated after it
        // (SaisieInventaireModule.AfficherDocumentsChampagneDateUlterieureInventaire): the hosted service reads them in the
        // database; with no fiscal warehouse there is nothing to look for.
        [Fact]
        public void Job_MovementsAfterTheInventoryAreReadFromTheDatabase()
        {
            IMvtComptaMatService service = ServiceProviderHelper<IMvtComptaMatService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.DonnerListePieceReferenceChampagneDateUlterieureInventaire(new List<Guid> { Guid.NewGuid() }, new DateTime(2026, 7, 31)));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);

            BusinessResult<List<string>> aucunEntrepot = service.DonnerListePieceReferenceChampagneDateUlterieureInventaire(new List<Guid>(), new DateTime(2026, 7, 31));
            Assert.True(aucunEntrepot.IsSuccess);
            Assert.Empty(aucunEntrepot.Value);
        }

        // Closing an inventory whose capsules are not end-of-campaign ones asks whether the fiscal warehouse has an
        // end-of-campaign CRD inventory on that day (IDRMService.ExisterInventaireFinCampagneCRD), read in the database.
        [Fact]
        public void Job_TheEndOfCampaignCrdInventoryIsReadFromTheDatabase()
        {
            IDRMService service = ServiceProviderHelper<IDRMService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.ExisterInventaireFinCampagneCRD(Guid.NewGuid(), new DateTime(2026, 7, 31), new BusinessResult()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The inventory's save (SaisieInventaireModule.SauvegardeEnStreaming) writes the inventory into a stream with the
        // data-contract serializer and hands it to the hosted streaming service, which reads it back and saves it
        // (InventaireServices.Sauver): its first step reads the unusable articles in the database.
        [Fact]
        public void Job_TheEnteredInventoryIsSavedThroughTheStreamingService()
        {
            var inventaire = new Inventaire
            {
                Dt = new DateTime(2026, 7, 31),
                TypeInventaireId = StockCst.TypeInventaireEnum.Regulier,
                SocieteId = Guid.NewGuid(),
                DepotsId = new List<Guid> { Guid.NewGuid() },
                Details = { new InventaireDetail { ProduitId = Guid.NewGuid(), QtInventaire = 12, QtTheorique = 10 } },
            };
            using (Stream flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(Inventaire)).WriteObject(flux, inventaire);
                flux.Position = 0;
                var parametres = new InventaireEnregistrerStreamParameters { InStream = flux };
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                    ServiceProviderHelper<IInventaireStreamingService>.Instance.EnregistrerInventaire(parametres));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            }
        }
    }
}
