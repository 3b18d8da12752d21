using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ImportTiersTests
    {
        private static string EcrireFichier(params string[] lignes)
        {
            string chemin = Path.Combine(Path.GetTempPath(), "import6_" + System.Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        private static List<TiersAImporter> Importer(ImportTiersAnnexes annexes, ColumnDest ajoutee, params string[] lignes)
        {
            string chemin = EcrireFichier(lignes);
            var br = new BusinessResult();
            var moteur = new ImportDonneesManager(chemin, ImportCst.TypeChoixImport.ImportStandardTiers, true, br);
            moteur.ListColumnDest.Add(ajoutee);
            foreach (ColumnDest dest in moteur.ListColumnDest)
            {
                ColumnSource source = moteur.ListColumnSource.FirstOrDefault(s => s.Name == dest.Name);
                if (source != null) dest.ListeTransformationsAssociees.Add(new CopyTransformation { ColonneSource = source });
            }
            annexes.ListePays.Add(new Pays { Id = "FR", IdAlpha3 = "FRA", Libelle = "France" });

            var tiers = new List<TiersAImporter>();
            using (var lecteur = new CSVDataReader(chemin, CultureInfo.CurrentCulture, Encoding.Default))
            {
                lecteur.FieldSeparator = ';';
                lecteur.Read();
                for (int numeroLigne = 2; numeroLigne <= lignes.Length; numeroLigne++)
                {
                    lecteur.Read();
                    tiers.Add(ImportTiersRules.AppliquerTransformationLigneSource(lecteur, annexes, moteur, "FR", TypeTiersEnum.Cli, null, numeroLigne));
                }
            }
            File.Delete(chemin);
            return tiers;
        }

        [Fact]
        public void ALineOfTheFileBecomesACustomerThroughTheMappedColumns()
        {
            string chemin = EcrireFichier("Code;Nom;Commune;Inutile", "dupré1;DUPONT;Beaune;x");
            var br = new BusinessResult();
            var moteur = new ImportDonneesManager(chemin, ImportCst.TypeChoixImport.ImportStandardTiers, true, br);
            // The mapping that the wizard lets the user make: each destination column copies the source column of its name.
            foreach (ColumnDest dest in moteur.ListColumnDest)
            {
                ColumnSource source = moteur.ListColumnSource.FirstOrDefault(s => s.Name == dest.Name);
                if (source != null) dest.ListeTransformationsAssociees.Add(new CopyTransformation { ColonneSource = source });
            }
            var annexes = new ImportTiersAnnexes();
            annexes.ListePays.Add(new Pays { Id = "FR", IdAlpha3 = "FRA", Libelle = "France" });

            TiersAImporter tiers;
            using (var lecteur = new CSVDataReader(chemin, CultureInfo.CurrentCulture, Encoding.Default))
            {
                lecteur.FieldSeparator = ';';
                lecteur.Read();
                lecteur.Read();
                tiers = ImportTiersRules.AppliquerTransformationLigneSource(lecteur, annexes, moteur, "FR", TypeTiersEnum.Cli, null, 2);
            }
            File.Delete(chemin);

            Assert.True(br.IsSuccess);
            Assert.IsType<ClientAImporter>(tiers);
            Assert.Equal("DUPRE1", tiers.Code);
            Assert.Equal("Beaune", tiers.Adresse.Commune);
            Assert.Equal("FR", tiers.Adresse.Pays);
        }

        [Fact]
        public void ATitleRepeatedOnSeveralLinesIsCreatedOnce()
        {
            var annexes = new ImportTiersAnnexes();
            List<TiersAImporter> tiers = Importer(annexes, new ColumnDest(CommonCst.ImportTiers.LivraisonTitre, null, string.Empty, string.Empty, CommonCst.ImportTiers.GroupeInformation, 0, TypeChampEnum.None),
                "Code;Titre;LivraisonTitre", "A1;Monsieur;Monsieur", "A2;Monsieur;Monsieur");
            TiersAImporter premier = tiers[0], second = tiers[1];

            Assert.Single(annexes.DicoTitresParCode);
            Assert.Equal(premier.PersonnePhysique.Description.Titre, second.PersonnePhysique.Description.Titre);
            Assert.Equal(((ClientFournisseurAImporter)premier).AdressesLivraisons.Single().TitreId, ((ClientFournisseurAImporter)second).AdressesLivraisons.Single().TitreId);
        }

        [Fact]
        public void ANumericFreeFieldThatIsNotANumberIsLeftEmpty()
        {
            var annexes = new ImportTiersAnnexes();
            // the first line creates the free field, the second finds it
            List<TiersAImporter> tiers = Importer(annexes, new ColumnDest("Surface", null, string.Empty, string.Empty, CommonCst.ImportTiers.GroupeInformation, 0, TypeChampEnum.ZoneLibreNumerique),
                "Code;Surface", "A1;beaucoup", "A2;n/c");
            TiersAImporter premier = tiers[0], second = tiers[1];

            Assert.True(annexes.DicoZoneLibreClientParCode.ContainsKey("Surface"));
            Assert.Null(premier.ListeValeursZonesLibresTiers.ValeursZonesLibres.Single().ValeurNumerique);
            Assert.Null(second.ListeValeursZonesLibresTiers.ValeursZonesLibres.Single().ValeurNumerique);
        }

        [Fact]
        public void AnAddedColumnNeedsANameNotAlreadyTaken()
        {
            var existantes = new List<string> { "Code", "TEL" };
            Assert.False(ImportTiersRules.ControlerColonneAjoute("  ", existantes).IsSuccess);
            Assert.False(ImportTiersRules.ControlerColonneAjoute("tel", existantes).IsSuccess);
            Assert.True(ImportTiersRules.ControlerColonneAjoute("Tel2", existantes).IsSuccess);
        }

        [Fact]
        public void TheLinesInErrorAreWrittenToANewFileAfterTheHeader()
        {
            string chemin = EcrireFichier("Code;Nom", "A;Un", "B;Deux", "C;Trois");
            Dictionary<int, int> correspondance;
            string fichierErreurs = AssistantImportTiersRules.GenererFicherCSVTiersEnErreurs(chemin, new List<int> { 3, 1, 3 }, out correspondance);

            Assert.EndsWith("_enErreur00.csv", fichierErreurs);
            Assert.Equal(new[] { "Code;Nom", "A;Un", "C;Trois" }, File.ReadAllLines(fichierErreurs));
            Assert.Equal(1, correspondance[1]);
            Assert.Equal(2, correspondance[3]);
            File.Delete(chemin);
            File.Delete(fichierErreurs);
        }
    }
}
