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
    public class ConsultStockModuleTests
    {
        public ConsultStockModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Opening the stock consultation (ConsultStockModule.InitialiserDonnees) first loads the saved consultation settings
        // through the hosted stock-settings service, which reads them in the database.
        [Fact]
        public void Job_ConsultationSettingsAreReadFromTheDatabase()
        {
            IParamStockService service = ServiceProviderHelper<IParamStockService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerConsultStockParam(out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
