using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Import;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The product import wizard's steps (part 015, SaisieAssistantImportProduitsModule: its module needs WPF's
    // Visibility, so its calls are made here in its order) run without a display: the file's columns read, mapped and
    // transformed into the destination file, the lines in error reported.
    public class AssistantTransformationFichierUIViewTests
    {
        [Fact]
        public void A_product_file_is_mapped_into_the_destination_file_and_its_too_long_codes_are_reported()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dossier);
            try
            {
                string source = Path.Combine(dossier, "articles.csv");
                File.WriteAllLines(source, new[] { "Code;Designation", "VIN1;Vin rouge", "CODE-BEAUCOUP-TROP-LONG;Vin blanc" });

                // First step: the engine reads the file's columns; the code is copied by its name.
                var br = new BusinessResult();
                var moteur = new ImportDonneesManager(source, ImportCst.TypeChoixImport.Produits, (bool?)true, br);
                Assert.True(br.IsSuccess);
                Assert.Equal(new[] { "Code", "Designation" }, moteur.ListColumnSource.Select(c => c.Name));
                moteur.ListColumnDest.Single(c => c.Name == "Code").ListeTransformationsAssociees.Add(new CopyTransformation { ColonneSource = moteur.ListColumnSource[0] });

                // Transformation step: the label takes the chosen source column, in capitals.
                var fichier = new AssistantTransformationFichierUI { FichierSource = new FichierSourceUI { Name = source }, FichierDestination = new FichierDestinationUI() };
                var libelle = new ColonneUI { Name = "Libelle", MappingColonneFichierSource = "Designation" };
                libelle.ListTransformation.Add(new TransformationUI { TypeTransformation = "Case" });
                fichier.FichierDestination.ListColonne.Add(libelle);
                fichier.FichierDestination.ListColonne.Add(new ColonneUI { Name = "Code" });
                var vue = new AssistantTransformationFichierUIView { Entity = fichier };
                Assert.True(FichierSourceCSV.LireContenuFichierSource(dossier, moteur).IsSuccess);

                // Validation step: the result and the destination file.
                vue.AfficherResultat(true, moteur);

                Assert.Equal(2, vue.ResultatTransformation.Rows.Count);
                Assert.Equal("VIN ROUGE", vue.ResultatTransformation.Rows[0]["Libelle"]);
                Assert.Equal(3, vue.ListErreursImport.Single().Id);
                string[] lignes = File.ReadAllLines(moteur.CheminFichierDestination);
                Assert.Equal("Code;Libelle;Famille;CodeBarre;PrixVenteHT;TauxTVA", lignes[0]);
                Assert.Equal("VIN1;VIN ROUGE;;;;", lignes[1]);
            }
            finally
            {
                Directory.Delete(dossier, true);
            }
        }
    }
}
