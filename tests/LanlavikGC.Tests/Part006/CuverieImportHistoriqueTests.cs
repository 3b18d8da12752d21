using System;
using System.Data.SqlClient;
using System.IO;
using System.ServiceModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Import;
using Lanlavik.IO;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The streamed history import (analyses, fermentations), asked over the hosted server with a file set.</summary>
    [Collection("GCServer")]
    public class CuverieImportHistoriqueTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieImportHistoriqueTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        private static ImportHistoriqueStreamParameters JeuDeFichiers(string nomFichier, byte[] contenu)
        {
            var flux = new MemoryStream();
            using (IFileSetWriter jeu = FileSetHelper.CreateFileSetWriter(flux))
            {
                jeu.AddFileStream(nomFichier, new MemoryStream(contenu));
            }
            flux.Position = 0;
            return new ImportHistoriqueStreamParameters { IdEntreprise = Guid.NewGuid(), InStream = flux };
        }

        /// <summary>An empty analyses file, or a fermentations file in UTF-16, is refused before any data is read: the report
        /// carries the file's error and the import is marked failed.</summary>
        [Fact]
        public void Job_HistoryImportRefusesAnEmptyOrUnreadableFile()
        {
            var service = _serveur.Canal<IImportHistoriqueStreamingService>();
            ImportHistoriqueStreamResponse vide = service.ImporterAnalyses(JeuDeFichiers(Lanlavik.GC.Cuverie.CuverieCst.ImportHistorique.NomFichierAnalyses, new byte[0]));
            Assert.True(vide.Br.HasViolations(BusinessErrorKindsCommon.ErreursFormatFichierImport.FichierCibleVide));
            Assert.Equal(StatutImportEnum.ImportErreurs, vide.RapportErreur.StatutImport);
            Assert.Single(vide.RapportErreur.ErreursFichier);

            byte[] utf16 = Encoding.Unicode.GetPreamble();
            ImportHistoriqueStreamResponse illisible = service.ImporterFermentations(JeuDeFichiers(Lanlavik.GC.Cuverie.CuverieCst.ImportHistorique.NomFichierFermentations, utf16));
            Assert.True(illisible.Br.HasViolations(BusinessErrorKindsCommon.ErreursFormatFichierImport.EncodageFichierNonValide));
        }

        /// <summary>A readable analyses file goes on to the measure criteria stored in the base: it stops at the connection.</summary>
        [Fact]
        public void Job_HistoryImportReadsTheCriteriaOfTheAnalysesLines()
        {
            byte[] csv = Encoding.UTF8.GetBytes("Contenant;Date;Critere;Valeur\nC1;01/10/2026;DEGRE;12.5\n");
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                _serveur.Canal<IImportHistoriqueStreamingService>().ImporterAnalyses(JeuDeFichiers(Lanlavik.GC.Cuverie.CuverieCst.ImportHistorique.NomFichierAnalyses, csv)));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
