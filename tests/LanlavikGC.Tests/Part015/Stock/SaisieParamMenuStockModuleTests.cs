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
    public class SaisieParamMenuStockModuleTests
    {
        public SaisieParamMenuStockModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The stock menu settings (SaisieParamMenuStockModule.LoadEntity, run by its base UIParamItemModule when it is
        // built) load the settings from the hosted stock menu service, which reads them in the database.
        [Fact]
        public void Job_StockMenuSettingsAreReadFromTheDatabase()
        {
            IParamMenuStockService service = ServiceProviderHelper<IParamMenuStockService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerParamMenuStock());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
