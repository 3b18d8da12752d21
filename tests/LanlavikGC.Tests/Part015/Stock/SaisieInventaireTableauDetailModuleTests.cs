using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieInventaireTableauDetailModuleTests
    {
        public SaisieInventaireTableauDetailModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Taking an inventory starts from the list of the inventories of its type (InventaireNavigationModule.LoadItems),
        // which the hosted inventory service reads in the database.
        [Fact]
        public void Job_InventoriesAreReadFromTheDatabase()
        {
            IInventaireServices service = ServiceProviderHelper<IInventaireServices>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListe(StockCst.TypeInventaireEnum.Regulier, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The inventory lines grid checks each line it adds against the other lines of the grid (its Validating handler calls
        // InventaireRules.ControlerDoublon): a second count of the same product, depot and lot is refused, another lot is not.
        [Fact]
        public void ALineCountedTwiceIsRefused()
        {
            Guid produitId = Guid.NewGuid(), depotId = Guid.NewGuid(), lotId = Guid.NewGuid();
            var ligne = new InventaireDetail { Id = Guid.NewGuid(), ProduitId = produitId, DepotId = depotId, LotId = lotId, QtInventaire = 12 };
            var lignesDuTableau = new List<InventaireDetail> { ligne };

            var memeLigne = new InventaireDetail { Id = Guid.NewGuid(), ProduitId = produitId, DepotId = depotId, LotId = lotId, QtInventaire = 3 };
            Assert.True(InventaireRules.ControlerDoublon(lignesDuTableau, memeLigne).HasViolations(BusinessErrorKindsGestionCom.Inventaire.LigneDejaExistante));

            var autreLot = new InventaireDetail { Id = Guid.NewGuid(), ProduitId = produitId, DepotId = depotId, LotId = Guid.NewGuid(), QtInventaire = 3 };
            Assert.True(InventaireRules.ControlerDoublon(lignesDuTableau, autreLot).IsSuccess);
        }
    }
}
