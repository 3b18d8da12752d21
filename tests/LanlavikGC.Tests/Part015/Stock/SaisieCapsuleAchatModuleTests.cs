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
    public class SaisieCapsuleAchatModuleTests
    {
        public SaisieCapsuleAchatModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The capsule purchase entry's save (SaisieCapsuleAchatModule) goes through the hosted capsule purchase service,
        // which writes the purchase and its excise movements in the database.
        [Fact]
        public void Job_NewCapsulePurchaseReachesTheDatabase()
        {
            var achat = new CapsuleAchat { Id = Guid.NewGuid(), Dt = DateTime.Today };
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICapsuleAchatService>.Instance.SauverCapsuleAchat(achat, new ExoComptaMat(), out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
