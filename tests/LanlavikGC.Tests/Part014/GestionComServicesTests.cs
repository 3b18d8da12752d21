using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class GestionComServicesTests
    {
        public GestionComServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedComptaServiceReadsThroughTheDataAccessAndReportsTheUnreachableDatabase()
        {
            ITypeComptaEcritureQteService service = ServiceProviderHelper<ITypeComptaEcritureQteService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListeTypeComptaEcritureQte());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
