using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Tiers.CarnetAdresses;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.GC.Common.Parametre.Tiers.CarnetAdresses;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    // The GC services that the native side's managers (through 001's interop services), the dossier provider and the address book
    // call: each reaches its hosted service and ends at the database, or at the stand-in's refusal.
    [Collection("GCServer")]
    public class InteropServicesTests
    {
        public InteropServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void FinitALaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_TheContextualHelpCounterReachesTheHostedAuditorAndEndsAtTheDatabase()
        {
            FinitALaBase(() => ServiceProviderHelper<IAuditeurService>.Instance.IncrementerCompteur(CommonCst.NomChampsAuditeur.NombreAideContextuelle));
        }

        [Fact]
        public void Job_TheUpdateFilesHandedOverByTheNativeManagerReachTheHostedIntegrationAndAreDeleted()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dossier);
            var fichier = new FichierMAJ { Commentaire = "Essai" };
            fichier.ListeRequete.Add(new Requete { SQL = "UPDATE Commun.Langue SET Libelle = Libelle WHERE 1 = 0" });
            using (var flux = File.Create(Path.Combine(dossier, "maj1.xml")))
            {
                new DataContractSerializer(typeof(FichierMAJ)).WriteObject(flux, fichier);
            }
            new IntegrerMajInterop();

            BusinessResultCallBackEventArgs e = InteropObject.CallFromNative("TMAJDonneesInteropManager", "CommandIntegrerDonneesRef", dossier + ";GC");

            Assert.True(e.BusinessResult.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.Autre));
            Assert.Empty(Directory.GetFiles(dossier));
            Directory.Delete(dossier);
        }

        [Fact]
        public void Job_TheMigrationManagersCommandsReachTheTreatmentReportsIntegrityAtTheDatabaseAndTheRefusingMigrationEngine()
        {
            new MoulinetteInteropService();
            string rapport = new MoulinetteRapportTraitementInterop { SocieteId = Guid.NewGuid().ToString(), SiteId = Guid.NewGuid().ToString(), EstSiteCentral = true }.Serialize();

            FinitALaBase(() => InteropObject.CallFromNative("TMoulinetteInteropManager", "ExecuterMoulinetteRapportTraitement", rapport));

            BusinessResultCallBackEventArgs e = InteropObject.CallFromNative("TMoulinetteInteropManager", "ExecuterMoulinette", new InfosMoulinette { NomBaseLogique = "DOSSIER1" }.Serialize());
            Assert.EndsWith(" : DOSSIER1", e.Result);
        }

        [Fact]
        public void Job_TheNewDossierDatabaseRenameReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult br;
            ServiceProviderHelper<ISauvegardeService>.Instance.RenommerBase("GC_NOUVEAU", "GC_DOSSIER1", true, out br);

            Assert.True(br.HasViolations(BusinessErrorKindsCommon.SqlBusinessErreur.Autre));
        }

        [Fact]
        public void Job_ThePdfSigningOfACompanyReadsItsSettingsFromTheHostedServiceAndEndsAtTheDatabase()
        {
            FinitALaBase(() => SignatureNumeriqueHelper.SignerPDF(Guid.NewGuid(), "facture.pdf", null));
        }

        [Fact]
        public void Job_TheAddressBookListsTheThirdPartiesOfAFilterThroughTheHostedServiceAndEndsAtTheDatabase()
        {
            FinitALaBase(() => new CarnetAdressesDataProvider().LireListeCarnetAdresses(new CriteresListeCarnetAdresses { Filtre = "DUP" }));
        }
    }
}
