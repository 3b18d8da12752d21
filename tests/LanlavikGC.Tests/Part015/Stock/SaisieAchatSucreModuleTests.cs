using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieAchatSucreModuleTests
    {
        public SaisieAchatSucreModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The sugar purchase entry's save of a new purchase (SaisieAchatSucreModule.Ajouter) goes through the hosted
        // service, which turns it into stock and excise movements in the database.
        [Fact]
        public void Job_NewSugarPurchaseReachesTheDatabase()
        {
            IAchatSucreService service = ServiceProviderHelper<IAchatSucreService>.Instance;
            var achat = new AchatSucre { Id = Guid.NewGuid(), DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), ProduitId = Guid.NewGuid(), Quantite = 25, Dt = DateTime.Today };
            Guid id, mvtId;
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.Ajouter(achat, null, false, out id, out mvtId, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The view's product check (AchatSucreView, AchatSucreRules.ControlerProduit) refuses a purchase whose
        // product is not found, before the lot rule.
        [Fact]
        public void PurchaseWithoutItsProductIsRefused()
        {
            var achat = new AchatSucre { DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), ProduitId = Guid.NewGuid(), Quantite = 25 };
            var resultat = AchatSucreRules.ControlerProduit(achat, null);
            Assert.True(resultat.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
        }
    }
}
