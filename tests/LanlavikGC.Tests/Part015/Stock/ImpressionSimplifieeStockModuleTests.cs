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
    public class ImpressionSimplifieeStockModuleTests
    {
        public ImpressionSimplifieeStockModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The simplified stock print (ImpressionSimplifieeStockModule) starts from the user's saved sort criteria, which the
        // hosted stock service reads in the database.
        [Fact]
        public void Job_SavedSortCriteriaAreReadFromTheDatabase()
        {
            IStockService service = ServiceProviderHelper<IStockService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerCriteresTrisEditSimplStock());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

    }
}
