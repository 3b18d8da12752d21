using System;
using System.Configuration;
using System.Net;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    [Collection("GCServer")]
    public class RecodificationDossierModuleTests
    {
        public RecodificationDossierModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // A new dossier's recoding, run as InitialisationBusinessDataProvider runs it (RecodificationDossierModuleProxy with its
        // ParamRecodif), builds the module of GC.Common.UI, which recodes the dossier through the platform's recoding contract
        // (Lanlavik.Diagnostics.ITiersService): the server start answers that it does not host it.
        [Fact]
        public void Job_ANewDossiersRecodingReachesThePlatformsRecodingContract()
        {
            var paramRecodif = new ParamRecodif { MessageIdProgressBar = "Common.SaisieInfoNouveauDossierForm.ProgressBarFin", EstOuvertureCompta = true };
            var reponse = Assert.Throws<WebException>(() => new RecodificationDossierModuleProxy().Execute(paramRecodif));
            Assert.Equal(WebExceptionStatus.ProtocolError, reponse.Status);
        }
    }
}
