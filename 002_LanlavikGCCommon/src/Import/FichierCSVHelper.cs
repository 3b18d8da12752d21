// GC's own helper (Lanlavik GC, written from its caller, part 013's AssistantImportTiersRules): reads a whole CSV
// file of the imports (their field separator) as its lines of fields, the header first.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static class FichierCSVHelper
    {
        public static List<string[]> LireContenu(string chemin)
        {
            List<string[]> lignes = new List<string[]>();
            using (CSVDataReader lecteur = new CSVDataReader(chemin, CultureInfo.CurrentCulture, Encoding.Default))
            {
                lecteur.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                while (lecteur.Read())
                {
                    lignes.Add(lecteur.Fields);
                }
            }
            return lignes;
        }
    }
}
