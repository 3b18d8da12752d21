using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class ImpressionExpeditionServiceTests
    {
        public ImpressionExpeditionServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedShippingNoticeWithoutDocumentIsRefusedBeforeTheDatabase()
        {
            IImpressionExpeditionService service = ServiceProviderHelper<IImpressionExpeditionService>.Instance;
            var table = service.ChargerAvisExpedition(Guid.NewGuid(), new List<Guid>(), new List<string> { "BordExpedArtic" }, out BusinessResult br);

            Assert.Null(table);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.Expedition.ErreurImpressionExpedition));
        }

        [Fact]
        public void Job_HostedShippingSlipBuildsItsQueryAndReportsTheUnreachableDatabase()
        {
            IImpressionExpeditionService service = ServiceProviderHelper<IImpressionExpeditionService>.Instance;
            var champs = new List<string> { "BordExpedArtic", "BordExpedCondiEmbal", "BordExpedTypeCirculation", "Docen_Dt", "Trans_Code" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.ChargerBordereauExpedition(Guid.NewGuid(), new List<Guid> { Guid.NewGuid() }, new List<Guid> { Guid.NewGuid() }, champs, out BusinessResult br));

            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
