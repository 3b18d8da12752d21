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
    public class SaisieFabricationModuleTests
    {
        public SaisieFabricationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The manufacturing entry's save (SaisieFabricationModule, on the module's save) goes through the hosted manufacturing
        // service, which numbers the manufacturing and writes it with its stock and excise movements in the database.
        [Fact]
        public void Job_NewManufacturingReachesTheDatabase()
        {
            var fabrication = new Fabrication { Id = Guid.NewGuid(), SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), Dt = DateTime.Today, QtFabriquee = 10 };
            fabrication.Fourniture.Add(new FabricationFourniture { Id = Guid.NewGuid(), FabricationId = fabrication.Id, ProduitId = Guid.NewGuid(), QtUtilisee = 10 });
            int nrPiece;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IFabricationService>.Instance.Sauver(fabrication, new ExoComptaMat(), true, out nrPiece, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
