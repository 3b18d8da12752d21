using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.IO;
using Lanlavik.Progiciel.Data;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ArchiveRulesTests : IArchiveExerciceDataProvider, IInfosApplicationProvider
    {
        public string NomApplication { get { return "GC"; } }

        public string VersionApplication { get { return "1.0"; } }

        public BusinessResult<string> DonnerCodeEntreprise(Guid entrepriseFacturanteId)
        {
            return new BusinessResult<string> { Value = "C01" };
        }

        [Fact]
        public void ArchiveNameTellsOriginCompanyYearAndDate()
        {
            var exercice = new ArchiveExerciceListe
            {
                OrigineArchive = CommonCst.OrigineArchiveEnum.Utilisateur,
                DateIntervaleExercice = new DateTimeInterval { StartDate = new DateTime(2023, 7, 1), EndDate = new DateTime(2024, 6, 30) },
                DateArchive = new DateTime(2024, 1, 15, 14, 30, 5),
            };
            Assert.Equal("MANU_C01_20232024_20240115143005", ArchiveExerciceRules.DonnerNomArchive(exercice, this).Value);
            exercice.OrigineArchive = CommonCst.OrigineArchiveEnum.Cloture;
            Assert.StartsWith("AUTO_", ArchiveExerciceRules.DonnerNomArchive(exercice, this).Value);
        }

        [Fact]
        public void ArchiveFingerprintsCoverItsCsvFilesOnly()
        {
            using (var archive = new MemoryStream())
            {
                using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(archive))
                {
                    writer.AddFileStream("Site.csv", new MemoryStream(Encoding.ASCII.GetBytes("abc")));
                    writer.AddFileStream("index.xml", new MemoryStream(Encoding.ASCII.GetBytes("<a/>")));
                }
                archive.Seek(0, SeekOrigin.Begin);
                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(archive))
                {
                    var empreintes = ArchiveExerciceRules.CalculerEmpreintes(reader);
                    Assert.Single(empreintes);
                    // SHA-256 of "abc"
                    Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", empreintes["Site.csv"]);
                }
            }
        }

        [Fact]
        public void ArchiveIndexHoldsEveryLookupSetItsColumnsReferTo()
        {
            var exercice = new ArchiveExerciceListe
            {
                Code = "2024",
                DateIntervaleExercice = new DateTimeInterval { StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 12, 31) },
                DateArchive = new DateTime(2025, 1, 15),
            };
            var description = (ArchiveDescription)typeof(ArchiveDescriptionHelper)
                .GetMethod("InitialiserArchiveDescription", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { exercice, this, "C01", "Domaine", "ADMIN" });

            var cles = description.Content.SpecialValues.Select(s => s.Key).ToList();
            foreach (var colonne in description.Content.Files.SelectMany(f => f.Columns).Where(c => c.SpecialValueSet != null))
            {
                Assert.Contains(colonne.SpecialValueSet, cles);
            }
            // The treatment report file writes a type as its number on four digits.
            Assert.Contains(description.Content.SpecialValues.Single(s => s.Key == "TreatmentType").Values, v => v.Key == "2001");
        }
    }
}
