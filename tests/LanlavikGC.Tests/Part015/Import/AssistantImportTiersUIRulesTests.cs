using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The third-party import wizard's report of the lines in error (part 015), run without a display.
    public class AssistantImportTiersUIRulesTests
    {
        [Fact]
        public void The_lines_in_error_go_to_a_new_csv_and_their_report_is_written_beside_it()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dossier);
            try
            {
                string source = Path.Combine(dossier, "clients.csv");
                File.WriteAllLines(source, new[] { "Code;Nom", "C1;Dupont", "C2;Martin", "C3;Durand" });
                var message = new MessageRapportErreurUI { Libelle = "clients.csv", StatutImport = StatutImportEnum.Partiel };
                message.ErreursLigne.Add(2, new List<string> { "code postal invalide" });

                AssistantImportTiersUIRules.GenererFichierCSVTiersEnErreurEtRapportErreur(source, new List<MessageRapportErreurUI> { message });

                string enErreur = Directory.GetFiles(dossier, "*.csv").Single(f => f != source);
                string[] lignes = File.ReadAllLines(enErreur);
                Assert.Equal(2, lignes.Length);
                Assert.Contains("C2", lignes[1]);
                string rapport = Path.Combine(dossier, Path.GetFileNameWithoutExtension(enErreur) + "_Rapport.txt");
                Assert.True(File.Exists(rapport));
                Assert.Contains("code postal invalide", File.ReadAllText(rapport));
            }
            finally
            {
                Directory.Delete(dossier, true);
            }
        }
    }
}
