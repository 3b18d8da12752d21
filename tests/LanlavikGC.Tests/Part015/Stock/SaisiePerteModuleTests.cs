using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisiePerteModuleTests
    {
        public SaisiePerteModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The loss entry's save (SaisiePerteModule) goes through the hosted loss service, which writes the loss and its
        // stock and excise movements in the database.
        [Fact]
        public void Job_NewLossReachesTheDatabase()
        {
            var perte = new Perte { Id = Guid.NewGuid(), Dt = DateTime.Today, TypePerte = StockCst.TypePerteEnum.Manquant };
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IPerteService>.Instance.Sauver(perte, new ExoComptaMat(), out nrPiece, false, false, true, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
