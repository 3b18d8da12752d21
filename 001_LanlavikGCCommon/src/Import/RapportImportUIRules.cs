// Missing from the first commit, written from its callers (part 015's import screens: the third-party import wizard,
// the inventory and standard imports, the settings duplication): the import report, a text file written in the import
// folder of the dossier (<program folder>\MAJ\<dossier code>\<folder>), named after the report (RAPPORT_<name>.txt,
// a name no file shows, chosen), and opened when asked.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static class RapportImportUIRules
    {
        /// <summary>
        /// Writes the report of these messages (each file's label and status, its renamed codes, its errors and the
        /// errors of each of its lines) in the folder of the dossier's imports, opens it when asked, and gives its path.
        /// </summary>
        public static string CreerFichiersRapportImport(List<MessageRapportErreurUI> listeMessages, string nomDossier, string nomRapport, bool ouvrirRapport = true)
        {
            string dossier = Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath,
                Path.Combine(CommonCst.DossierImport.NomDossierRacineImports,
                    Path.Combine(InfosDossierUIContext.DefaultContext.CodeDossier ?? string.Empty, nomDossier)));
            Directory.CreateDirectory(dossier);
            string chemin = Path.Combine(dossier, "RAPPORT_" + nomRapport + ".txt");
            File.WriteAllText(chemin, DonnerTexteRapport(listeMessages), Encoding.UTF8);
            if (ouvrirRapport)
            {
                Process.Start(new ProcessStartInfo(chemin) { UseShellExecute = true });
            }
            return chemin;
        }

        /// <summary>The report's text: one block a message, its line errors in line order.</summary>
        public static string DonnerTexteRapport(IEnumerable<MessageRapportErreurUI> listeMessages)
        {
            var texte = new StringBuilder();
            foreach (MessageRapportErreurUI message in listeMessages ?? Enumerable.Empty<MessageRapportErreurUI>())
            {
                texte.AppendLine(message.Libelle + " : " + message.StatutImport);
                foreach (string code in message.CodesRenommes)
                {
                    texte.AppendLine("  " + code);
                }
                foreach (string erreur in message.ErreursFichier)
                {
                    texte.AppendLine("  " + erreur);
                }
                foreach (KeyValuePair<int, List<string>> ligne in message.ErreursLigne.OrderBy(l => l.Key))
                {
                    foreach (string erreur in ligne.Value)
                    {
                        texte.AppendLine("  " + ligne.Key + " : " + erreur);
                    }
                }
                texte.AppendLine();
            }
            return texte.ToString();
        }
    }
}
