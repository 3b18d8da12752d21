using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class SynchroSaisieDecentraliseeTests
    {
        // The server start (fixture) gives the data access its configured connection string.
        public SynchroSaisieDecentraliseeTests(GCServerEnCours serveur)
        {
        }

        [Fact]
        public void Job_IntegrationReadsTheContainerFilesAndEndsAtTheDatabase()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            try
            {
                var table = new DataTable("Tiers");
                table.Columns.Add("Id", typeof(Guid));
                table.Rows.Add(Guid.NewGuid());
                using (FileStream fichier = File.Create(Path.Combine(dossier, "Tiers.idc")))
                    DataContainer.CreateFrom(table, fichier);

                var service = new SynchroSaisieDecentraliseeStreamingService();
                Assert.Throws<SqlException>(() => service.Integrer(new SynchroSaisieDecentraliseEnvoiStreamParameters { DossierSortie = dossier }));
            }
            finally
            {
                Directory.Delete(dossier, true);
            }
        }

        [Fact]
        public void AttachmentSentToAnUnreachableAccountancyServiceIsReportedAsAWebServiceError()
        {
            byte[] contenu = { 1, 2, 3 };
            var parametre = new SynchroWebServiceStreamParameters
            {
                InStream = new MemoryStream(contenu),
                TailleStream = contenu.Length,
                NomFichier = "piece",
                ExtensionFichier = ".pdf"
            };

            var reponse = new SynchroSaisieDecentraliseeStreamingService().SauverPieceJointeServeurSynchroSD(parametre);

            Assert.True(reponse.Br.HasViolations(BusinessErrorKindsGestionCom.SynchroSD.ErreurWebService));
        }
    }
}
