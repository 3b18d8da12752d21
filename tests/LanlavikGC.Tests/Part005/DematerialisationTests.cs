using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    /// <summary>The e-declaration UI rules shared by the portals.</summary>
    public class DematerialisationUIRulesTests
    {
        [Fact]
        public void Job_CustomsPortalIsTheEdiPortalOfAnElectronicReturn()
        {
            var param = new ParamEntrFisc { EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.PortailEdiProdouaneServiceProtege };
            Assert.True(DematerialisationUIRules.EstPortailProdouane(param));
            param.EstDematDRM = false;
            Assert.False(DematerialisationUIRules.EstPortailProdouane(param));
            Assert.False(DematerialisationUIRules.EstPortailProdouane(null));
        }

        [Fact]
        public void Job_ReportWithoutErrorKeepsTheFilesOnlyWhenTheFileResultSucceeded()
        {
            Assert.False(DematerialisationUIRules.TraiterRapportErreur(new BusinessResult(), new BusinessResult(), new RapportErreurDematerialisation(), true, false));

            var echecFichier = new BusinessResult();
            echecFichier.AddError(1, "fichier refusé");
            var principal = new BusinessResult();
            Assert.True(DematerialisationUIRules.TraiterRapportErreur(principal, echecFichier, null, false, false));
            Assert.False(principal.IsSuccess);
        }
    }

    /// <summary>The warehouses' declaration settings that the DRM help print reads, through the hosted service.</summary>
    [Collection("GCServer")]
    public class ParamEntrFiscUIServiceTests
    {
        public ParamEntrFiscUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_SettingsListReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ParamEntrFiscUIService().DonnerListe(out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
