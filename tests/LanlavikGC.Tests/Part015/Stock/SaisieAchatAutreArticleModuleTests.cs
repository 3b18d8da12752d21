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
    public class SaisieAchatAutreArticleModuleTests
    {
        public SaisieAchatAutreArticleModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The other-article purchase entry's save of a new purchase (SaisieAchatAutreArticleModule.Ajouter) goes through
        // the hosted purchase service, which writes the purchase and its stock movement in the database.
        [Fact]
        public void Job_NewPurchaseReachesTheDatabase()
        {
            var achat = new AchatAutreArticle { Id = Guid.NewGuid(), Dt = DateTime.Today, TypeAchat = StockCst.AchatAutreArticleTypeAchatEnum.Achat };
            Guid achatId, enteteMvtId;
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IAchatAutreArticleService>.Instance.Ajouter(achat, new ExoComptaMat(), out achatId, out enteteMvtId, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
