using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Interventions.Import
{
    public static class ImportApporteursRules
    {
        /// <summary>
        /// Obtenir le chemin du fichier des apporteurs à importer.
        /// </summary>
        /// <param name="cheminFichierImportApports">LE chemin du fichier d'import des apports</param>
        public static string ObtenirCheminFichierImportApporteurs(string cheminFichierImportApports)
        {
            // Only the part of the file name before the first hyphen is kept, so "APPORTS-2.csv"
            // in some folder yields "APPORTS-FOURNISSEURS.csv" in that same folder; a name without
            // a hyphen is kept whole.
            string cheminFichier = Path.GetFileNameWithoutExtension(cheminFichierImportApports).Split('-').First() + "-FOURNISSEURS.csv";
            return Path.Combine(Path.GetDirectoryName(cheminFichierImportApports), cheminFichier);
        }
    }
}
