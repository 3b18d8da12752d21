using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;
using ImportParametres = Lanlavik.GC.Cuverie.CuverieCst.ImportParametres;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class ImportParametresModuleTests
    {
        public ImportParametresModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The cellar settings' import, run as the standard import's proxy runs it (Execute), over a settings folder holding the
        // preferences and the buildings: in ImportParametresRules' order the preferences come first and, no rule nor service
        // importing them, are reported as not imported; then the buildings' line is checked without error (ImportBatimentsRules)
        // and sent to the hosted ImportParametresService, which stops at the database.
        [Fact]
        public void Job_TheSettingsFilesGoInTheirOrderThePreferencesReportedAndTheBuildingsSentToTheHostedService()
        {
            string dossier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonCst.DossierImport.NomDossierRacineImports,
                InfosDossierUIContext.DefaultContext.CodeDossier ?? string.Empty, CommonCst.DossierImport.NomDossierParam);
            Directory.CreateDirectory(dossier);
            string preferences = Path.Combine(dossier, ImportParametres.NomFichierPreferences);
            string batiments = Path.Combine(dossier, ImportParametres.NomFichierBatiment);
            File.WriteAllLines(preferences, new[] { "Code;Valeur", "PREF1;1" }, Encoding.UTF8);
            File.WriteAllLines(batiments, new[] { "Code;Nom;Lieu;DatePremUti;DateReforme;Observations", "BAT1;Batiment 1;;;;" }, Encoding.UTF8);
            try
            {
                var module = new ImportParametresModule();
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Execute(null));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
                var message = module.ListeMessagesErreurs.Single(x => x.Libelle == ImportParametres.NomFichierPreferences);
                Assert.Equal(StatutImportEnum.Erreur, message.StatutImport);
                Assert.Contains(BusinessErrorResCommon.ErreursImport.FichierNonImporte, Assert.Single(message.ErreursFichier));
                Assert.DoesNotContain(module.ListeMessagesErreurs, x => x.Libelle == ImportParametres.NomFichierBatiment);
            }
            finally
            {
                File.Delete(preferences);
                File.Delete(batiments);
            }
        }
    }
}
