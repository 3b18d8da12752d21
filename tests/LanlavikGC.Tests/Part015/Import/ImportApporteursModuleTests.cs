using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The contributors' import (ImportApporteursModule, part 015): its file's columns are mapped onto the third-party import
    // engine, and each row is read as a supplier by the import rules (part 013), run without a display.
    public class ImportApporteursModuleTests
    {
        private static BusinessResult<ImportDonneesManager> AlimenterManager(FileInfo fichier)
        {
            MethodInfo methode = typeof(ImportApporteursModule).GetMethod("AlimenterManagerImportApporteur", BindingFlags.NonPublic | BindingFlags.Static);
            return (BusinessResult<ImportDonneesManager>)methode.Invoke(null, new object[] { fichier });
        }

        [Fact]
        public void Job_a_contributors_row_is_read_as_a_supplier_with_the_columns_of_its_file()
        {
            string chemin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            File.WriteAllLines(chemin, new[] { "Code;Nom;Inconnue", "AP01;Vigneron;x" }, Encoding.UTF8);
            try
            {
                BusinessResult<ImportDonneesManager> manager = AlimenterManager(new FileInfo(chemin));
                Assert.True(manager.IsSuccess);

                var annexes = new ImportTiersAnnexes();
                annexes.ListePays.Add(new Pays { Id = "FR", IdAlpha3 = "FRA", Libelle = "France" });
                using (var lecteur = new CSVDataReader(new StreamReader(chemin, Encoding.UTF8), new CultureInfo("fr-FR")))
                {
                    // The module reads with the user's culture, whose list separator (French: ';') splits the fields;
                    // its first read skips the header.
                    lecteur.Read();
                    Assert.True(lecteur.Read());
                    TiersAImporter tiers = ImportTiersRules.AppliquerTransformationLigneSource(lecteur, annexes, manager.Value, "FR", TypeTiersEnum.ApporteurCVO, null, 1);

                    Assert.IsType<FournisseurAImporter>(tiers);
                    Assert.Equal(TypeTiersEnum.Fournisseur, tiers.TypeTiers);
                    Assert.Equal("AP01", tiers.Code);
                }
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
