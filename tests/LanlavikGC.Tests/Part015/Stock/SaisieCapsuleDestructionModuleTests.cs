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
    public class SaisieCapsuleDestructionModuleTests
    {
        public SaisieCapsuleDestructionModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The capsule destruction entry's save (SaisieCapsuleDestructionModule) goes through the hosted destruction
        // service, which writes the destruction and its stock and excise movements in the database.
        [Fact]
        public void Job_NewCapsuleDestructionReachesTheDatabase()
        {
            var destruction = new CapsuleDestruction { Id = Guid.NewGuid(), Dt = DateTime.Today };
            Guid destructionId, mvtStockId;
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICapsuleDestructionService>.Instance.Sauver(destruction, new ExoComptaMat(), out destructionId, out mvtStockId, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
