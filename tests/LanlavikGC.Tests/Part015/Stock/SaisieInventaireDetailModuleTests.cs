using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieInventaireDetailModuleTests
    {
        public SaisieInventaireDetailModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // An inventory line is counted in one depot of the company: the line entry reads the depots (InventaireDetailView.Depot,
        // DepotUIService) from the hosted depot service, which reads them in the database.
        [Fact]
        public void Job_DepotsAreReadFromTheDatabase()
        {
            IDepotService service = ServiceProviderHelper<IDepotService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListeDepots(out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
