using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class InitialisationServiceTests
    {
        private readonly GCServerEnCours _serveur;

        public InitialisationServiceTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>Without the initialisation files' folder beside the service, the hosted initialisation stops before the database.</summary>
        [Fact]
        public void Job_HostedInitialisationWithoutTheXmlFolderIsRefused()
        {
            var information = new InitialisationInformation { NomBDD = "GC", LogicielType = CommonCst.LogicielGC.GestionCommerciale };

            BusinessResult<Guid?> resultat = _serveur.Canal<IInitialisationService>().InitialiserBase(information);

            Assert.True(resultat.HasViolations(BusinessErrorKindsGestionCom.Initialisation.DossierXMLNonTrouvee));
            Assert.Null(resultat.Value);
        }

        /// <summary>The reference data cannot be refreshed while the resource DLLs are not delivered beside the service.</summary>
        [Fact]
        public void ErrorPath_ReferenceDataRefreshNeedsTheResourceDlls()
        {
            BusinessResult resultat;
            _serveur.Canal<IInitialisationService>().ActualiserDonneesDeReference(out resultat);

            Assert.False(resultat.IsSuccess);
            Assert.True(resultat.HasViolations(BusinessErrorKindsGestionCom.Initialisation.FileDataManagerErrors));
        }

        /// <summary>A dossier's VALDICO backup is looked for in the application's initialisation folder.</summary>
        [Fact]
        public void Job_ValdicoBackupIsLookedForInTheInitialisationFolder()
        {
            string application = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var service = new InitialisationService();
            try
            {
                Assert.True(service.ControlerPresenseValdico(application, "DOSS").HasViolations(BusinessErrorKindsCommon.ErreurInfoNouveauDossier.FichierRefInitIntrouvable));

                Directory.CreateDirectory(ApplicationRules.DonnerCheminInit(application));
                File.WriteAllText(ApplicationRules.DonnerCheminBakValdico(application, "DOSS"), string.Empty);
                Assert.True(service.ControlerPresenseValdico(application, "DOSS").IsSuccess);
            }
            finally
            {
                if (Directory.Exists(application))
                {
                    Directory.Delete(application, true);
                }
            }
        }
    }
}
