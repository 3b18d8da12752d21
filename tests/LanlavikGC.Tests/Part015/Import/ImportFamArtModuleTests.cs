using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.ServiceModel;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Produits;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    [Collection("GCServer")]
    public class ImportFamArtModuleTests
    {
        public ImportFamArtModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The families' import, run as the standard import's proxy runs it (ImportFamArtModuleProxy.Execute): with the dossier's
        // FAMART.CSV there, it first reads the dossier's families through the hosted family service (their codes are refused in the
        // file), which stops at the database.
        [Fact]
        public void Job_TheFamiliesImportReadsTheDossiersFamiliesThroughTheHostedService()
        {
            string dossier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonCst.DossierImport.NomDossierRacineImports,
                InfosDossierUIContext.DefaultContext.CodeDossier ?? string.Empty, CommonCst.DossierImport.NomDossierParam);
            Directory.CreateDirectory(dossier);
            string chemin = Path.Combine(dossier, Lanlavik.GC.Cuverie.CuverieCst.ImportParametres.NomFichierFamArt);
            File.WriteAllLines(chemin, new[] { "Code", "FAM1;Famille;;;;;;N;N;N;N;N;;;;;;N;N;N" }, Encoding.UTF8);
            try
            {
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ImportFamArtModuleProxy().Execute(null));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
