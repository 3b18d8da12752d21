using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part004.Services
{
    // Before the electronic DRM of a tax warehouse is switched off, the regional settings look for its customs inventories
    // through the hosted service, which stops at the unreachable database.
    [Collection("GCServer")]
    public class MvtComptaMatServiceTests
    {
        public MvtComptaMatServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_InventairesDouaneCherchesAvantLArretDeLaDematerialisation()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IMvtComptaMatService>.Instance.ExisteInvIncomptatiblePourChangementEtatDemat(Guid.NewGuid(), false));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
