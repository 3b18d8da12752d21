using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class JustificationStockGcComptaMatModuleTests
    {
        public JustificationStockGcComptaMatModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The justification of the GC stock against the excise stock (JustificationStockGcComptaMatModule, through
        // JustifGcComptaMatTraitement.ChargerDonneeStock) takes the excise stock at the end date from the hosted DRM print
        // service, which reads the warehouse's excise movements in the database.
        [Fact]
        public void Job_ExciseStockAtTheDateIsReadFromTheDatabase()
        {
            IImpressionDRMService service = ServiceProviderHelper<IImpressionDRMService>.Instance;
            List<DRMBalanceIterationBALAN> lignes;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerDRMJustificatifGcComptaMat(
                DeclarationCst.ImpressionsDRMEnum.DRM_ColCalculStockArticleGcComptaMat, true, null, Guid.NewGuid(), null, DateTime.Today,
                false, false, false, new List<Guid> { Guid.NewGuid() }, new List<Guid>(), "S", true, true, false, false, null, null,
                out lignes, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
