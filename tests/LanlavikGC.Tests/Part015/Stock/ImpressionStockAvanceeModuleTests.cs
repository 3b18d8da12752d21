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
    public class ImpressionStockAvanceeModuleTests
    {
        public ImpressionStockAvanceeModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The advanced stock print (ImpressionStockAvanceeModule) opens on the print settings saved under a label, which
        // its client service (ParamImpressionAvanceeStockUIService, 009) loads from the hosted stock service in the database.
        [Fact]
        public void Job_SavedPrintSettingsAreReadFromTheDatabase()
        {
            IStockService service = ServiceProviderHelper<IStockService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListeParamImpressionAvanceeStock(out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
