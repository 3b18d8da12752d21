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
    public class SaisieCoupageModuleTests
    {
        public SaisieCoupageModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The blend entry's save (SaisieCoupageModule) goes through the hosted blend service, which numbers the blend and
        // writes it with its stock and excise movements in the database.
        [Fact]
        public void Job_NewBlendReachesTheDatabase()
        {
            var coupage = new Coupage { Id = Guid.NewGuid(), Dt = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICoupageService>.Instance.Sauver(coupage, new ExoComptaMat()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
