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
    public class SaisieTravailAFaconModuleTests
    {
        public SaisieTravailAFaconModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The contract-work entry's save of a new reception (SaisieTravailAFaconModule) goes through the hosted contract-work
        // service, which looks the entry up in the database before writing it with its stock and excise movements.
        [Fact]
        public void Job_NewContractWorkReceptionReachesTheDatabase()
        {
            var travail = new TravailAFacon { Id = Guid.NewGuid(), Dt = DateTime.Today, TypeMvt = StockCst.TravailAFaconTypeMvtEnum.Retour };
            Guid id;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ITravailAFaconService>.Instance.Sauver(travail, new ExoComptaMat(), out id, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
