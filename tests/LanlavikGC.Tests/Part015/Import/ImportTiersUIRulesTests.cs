using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The customer/supplier import wizard's transformation step (part 015), run without a display: the columns mapped
    // by name as the wizard proposes (ImportRules), the address/contact bounds checked, then the file read into one
    // customer record a line.
    public class ImportTiersUIRulesTests
    {
        [Fact]
        public void Job_a_customers_file_becomes_one_record_a_line_once_its_columns_and_bounds_are_mapped()
        {
            string chemin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            File.WriteAllLines(chemin, new[] { "Code;Nom;Commune", "dupre1;DUPONT;Beaune", "mart2;MARTIN;Dijon" }, Encoding.Default);
            try
            {
                var br = new BusinessResult();
                var moteur = new ImportDonneesManager(chemin, ImportCst.TypeChoixImport.ImportStandardTiers, true, br);
                Assert.True(br.IsSuccess);
                foreach (ColumnDest dest in moteur.ListColumnDest)
                {
                    ColumnSource source = ImportRules.ChercherCorrespondanceAutomatique(dest.Name, moteur.ListColumnSource);
                    if (source != null) dest.ListeTransformationsAssociees.Add(new CopyTransformation { ColonneSource = source, IdTransformation = 1 });
                }

                var assistant = new AssistantImportTiersUI { AssistantTransformationFichier = new AssistantTransformationFichierUI { FichierSource = new FichierSourceUI() } };
                assistant.AssistantTransformationFichier.FichierSource.Colonnes.AddRange(moteur.ListColumnSource.Select(c => new ColonneUI { Name = c.Name }));
                Assert.True(ImportTiersUIRules.CorrespondancesAdressesEtContact(assistant).IsSuccess);
                assistant.AdresseLivraisonPremiereColonne = "Commune";
                Assert.False(ImportTiersUIRules.CorrespondancesAdressesEtContact(assistant).IsSuccess);

                // The application's country is set at sign-in; the frozen default context takes it here for this call only.
                FieldInfo champPays = typeof(InfosAppliUIContext).GetField("_paysAppli", BindingFlags.NonPublic | BindingFlags.Instance);
                string paysAvant = InfosAppliUIContext.DefaultContext.PaysAppli;
                champPays.SetValue(InfosAppliUIContext.DefaultContext, "FR");
                var annexes = new ImportTiersAnnexes();
                annexes.ListePays.Add(new Pays { Id = "FR", IdAlpha3 = "FRA", Libelle = "France" });

                List<ClientFournisseurUI> clients;
                try
                {
                    clients = ImportTiersUIRules.TransformerFichierCsvEnClientFournisseur(null, moteur, null, annexes, TypeTiersEnum.Client).ToList();
                }
                finally
                {
                    champPays.SetValue(InfosAppliUIContext.DefaultContext, paysAvant);
                }

                Assert.Equal(new[] { "DUPRE1", "MART2" }, clients.Select(c => c.Code));
                Assert.All(clients, c => Assert.True(string.IsNullOrEmpty(c.ErreurImport)));
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
