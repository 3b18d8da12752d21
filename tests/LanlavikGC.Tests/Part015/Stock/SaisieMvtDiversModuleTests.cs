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
    public class SaisieMvtDiversModuleTests
    {
        public SaisieMvtDiversModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The miscellaneous movements entry's save (SaisieMvtDiversModule) goes through the hosted movements service, which
        // looks the movement up in the database before numbering it and writing its stock and excise movements.
        [Fact]
        public void Job_NewMiscellaneousMovementReachesTheDatabase()
        {
            var divers = new Lanlavik.GC.GestionCom.Stock.Divers { Id = Guid.NewGuid(), Dt = DateTime.Today };
            Guid? id;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IMvtDiversService>.Instance.Sauver(divers, new ExoComptaMat(), out id, out resultat, true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
