using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.ServiceModel;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class ImportInventairesModuleTests
    {
        public ImportInventairesModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The containers' inventory import, run as the standard import's proxy runs it (Execute): the dossier's INVENTAIRECV.CSV is
        // read, its line checked without error (ImportInventairesDepartRules) and sent to the hosted ImportInventairesService, which
        // stops at the database.
        [Fact]
        public void Job_TheContainersInventoryFileIsCheckedAndSentToTheHostedImportService()
        {
            string dossier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonCst.DossierImport.NomDossierRacineImports,
                InfosDossierUIContext.DefaultContext.CodeDossier ?? string.Empty, CommonCst.DossierImport.NomDossierInvent);
            Directory.CreateDirectory(dossier);
            string chemin = Path.Combine(dossier, CommonCst.ImportInventaires.NomFichierInventaireDepart);
            File.WriteAllLines(chemin, new[] { "Date;Societe;Contenant;Type;Modele;NbBarriques;Volume;Produit;Millesime;Stade;JoursCuves;JoursBarriques;JoursBt;JoursBtDegorgee",
                "01/09/2026;SOC1;C01;CUV;;;100;VIN1;2025;VIN;0;0;0;0" }, Encoding.UTF8);
            try
            {
                var module = new ImportInventairesModule();
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Execute(null));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
                Assert.Empty(module.ListeMessagesErreurs);
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
