using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Parametre
{
    // The save of the regional settings' checks passes the warehouse's excise and interprofession numbers to the hosted
    // service, whose update reports the unreachable database.
    [Collection("GCServer")]
    public class EntrFiscServiceTests
    {
        public EntrFiscServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_NumerosDAcciseEtInterprofessionDeLEntrepot()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IEntrFiscService>.Instance.MiseAJourNrInfosEntreprise(Guid.NewGuid(), "12345", "FR012345E1234"));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
