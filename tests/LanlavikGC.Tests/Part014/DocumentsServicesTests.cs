using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    /// <summary>The documents' clearance, Italian-export settings and PDF compression services, hosted by the GC server.</summary>
    [Collection("GCServer")]
    public class DocumentsServicesTests
    {
        public DocumentsServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedClearanceListReadsTheMovementTitlesFromTheDatabase()
        {
            IApurementService service = ServiceProviderHelper<IApurementService>.Instance;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListe(new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), true, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_PdfCompressionIsAcceptedOneWayAtItsAddress()
        {
            // One-way: the hosted service takes the call (it then reads the treatment report from the unreachable database).
            ServiceProviderHelper<IUtilitaireCompressionPDFService>.Instance.CompresserPDFs(new Lanlavik.GC.Common.Divers.ContexteJournal(), Guid.NewGuid());
        }

        [Fact]
        public void Job_HostedItalianSettingsStepSaveWritesTheHeaderToTheDatabase()
        {
            IParamsDocItalieService service = ServiceProviderHelper<IParamsDocItalieService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.SauverParamsDocItalie(new ParamsDocItalie { Id = Guid.NewGuid() }, EtapeCreationParamDocItalieEnum.ParamClients, true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The movement titles and excise transformations ask the protection service for the register (RCA) and Champagne
        // modules; no licence is installed, so the hosted service holds every module off and refuses to record volumes.
        [Fact]
        public void Rule_HostedProtectionWithoutLicenceHoldsNoModule()
        {
            IProtectionService service = ServiceProviderHelper<IProtectionService>.Instance;
            BusinessResult<System.Collections.Generic.Dictionary<string, bool>> modules = service.ObtenirModules();
            Assert.True(modules.IsSuccess);
            Assert.False(modules.Value[CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome]);
            Assert.DoesNotContain(true, modules.Value.Values);
            Assert.False(service.SauvegarderVolumetriesConsommeesParadox(10, 0, 0).IsSuccess);
        }
    }
}
