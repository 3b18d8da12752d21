using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    /// <summary>The monthly declarations (DRM), the cellar register and the inventories' excise side, hosted by the GC server.</summary>
    [Collection("GCServer")]
    public class DeclarationsRegistresStockTests
    {
        public DeclarationsRegistresStockTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedLastDeclarationOfAWarehouseReportsTheUnreachableDatabase()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(Guid.NewGuid(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_HostedCellarRegisterCorrespondencesReportTheUnreachableDatabase()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeCorresDetail("REGCAVE", out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The start of the bottling numbering reads the warehouse's last declaration first (DRMService.ChargerDernier).
        [Fact]
        public void Job_InventoryStartOfNumberingReadsTheLastDeclaration()
        {
            Assert.Throws<SqlException>(() => new InventaireServices().DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(Guid.NewGuid()));
        }

        [Fact]
        public void Rule_DematRegularisationRefusesAMissingWarehouse()
        {
            Guid id;
            Assert.Throws<ArgumentNullException>(() => new RegulActivationDRMDematAlcoolService().SauverParamRegionaux(null, new ParamEntrFisc(), null, null, null, false, false, out id));
        }

        [Fact]
        public void Rule_ExciseStockOfAnInventoryLineWithoutWarehouseIsNoneAndNoError()
        {
            BusinessResult br;
            Assert.Null(CalculStockServices.DonnerStockFinComptaMat(Guid.Empty, new InventaireDetail(), false, out br));
            Assert.True(br.IsSuccess);
        }
    }
}
