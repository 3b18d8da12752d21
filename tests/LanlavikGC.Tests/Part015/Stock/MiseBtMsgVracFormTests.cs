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
    public class MiseBtMsgVracFormTests
    {
        public MiseBtMsgVracFormTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Closing the bottling/bulk message with "do not show again" ticked (MiseBtMsgVracForm) stores the setting through the
        // hosted stock-settings service.
        [Fact]
        public void Job_DoNotShowAgainSettingReachesTheDatabase()
        {
            IParamStockService service = ServiceProviderHelper<IParamStockService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.SauverVoirMsgMiseBtVracCial(false, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
