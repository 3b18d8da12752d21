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
    public class SaisieDeclassementRepliModuleTests
    {
        public SaisieDeclassementRepliModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The declassification entry's save of a new entry (SaisieDeclassementRepliModule) goes through the hosted service,
        // which first reads the incoming and outgoing wines' categories in the database to check that they match.
        [Fact]
        public void Job_NewDeclassificationReachesTheDatabase()
        {
            var declassement = new DeclassementRepli { Id = Guid.NewGuid(), Dt = DateTime.Today };
            Guid detailEntrant, detailSortant, mvtStockId;
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IDeclassementRepliService>.Instance.Ajouter(declassement, Guid.NewGuid(), Guid.NewGuid(), new ExoComptaMat(), false,
                    out detailEntrant, out detailSortant, out mvtStockId, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
