using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieRegulVCIModuleTests
    {
        public SaisieRegulVCIModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The reserve (VCI) regularisation screen (SaisieRegulVCIModule) takes its starting volumes from the reference harvest
        // that the hosted harvest service reads in the database.
        [Fact]
        public void Job_ReferenceHarvestOfTheRegularisationReachesTheDatabase()
        {
            ISaisieRecolteService service = ServiceProviderHelper<ISaisieRecolteService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.InitialiserSaisieRecolte(Guid.NewGuid(), Guid.NewGuid(), DateTime.Today, null));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
