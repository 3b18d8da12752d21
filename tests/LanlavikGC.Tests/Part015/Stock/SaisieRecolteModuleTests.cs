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
    public class SaisieRecolteModuleTests
    {
        public SaisieRecolteModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The harvest entry's save of a new harvest (SaisieRecolteModule) goes through the hosted harvest service, which
        // looks the harvest up in the database before writing it with its stock and excise movements.
        [Fact]
        public void Job_NewHarvestReachesTheDatabase()
        {
            var recolte = new Recolte { Id = Guid.NewGuid(), Dt = DateTime.Today };
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ISaisieRecolteService>.Instance.SauverRecolte(recolte, new ExoComptaMat(), out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
