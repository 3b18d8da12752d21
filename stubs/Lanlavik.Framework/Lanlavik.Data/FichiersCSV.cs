// Stands in for framework members that the import of third parties (part 013's AssistantImportTiersRules) uses:
// a CSV writer opened on a file path (Lanlavik.Data.CSVDataWriter) and file-name helpers (Lanlavik.IO.PathUtilsGC).
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Lanlavik.Data
{
    public partial class CSVDataWriter
    {
        public CSVDataWriter(string chemin, CultureInfo culture)
            : this(new StreamWriter(chemin), culture)
        {
            _fichierOuvert = true;
        }

        /// <summary>True when the writer opened the file itself (it closes it then).</summary>
        private readonly bool _fichierOuvert;
    }
}

namespace Lanlavik.IO
{
    public static partial class PathUtilsGC
    {
        /// <summary>True when the file name (without its extension when asked) ends with a match of the pattern.</summary>
        public static bool FileNameEndsWith(string chemin, string expressionReguliere, bool sansExtension)
        {
            string nom = sansExtension ? Path.GetFileNameWithoutExtension(chemin) : Path.GetFileName(chemin);
            return Regex.IsMatch(nom, "(" + expressionReguliere + ")$");
        }

        /// <summary>The path with the suffix put between the file name and its extension.</summary>
        public static string AddSuffixBeforeExtension(string chemin, string suffixe)
        {
            return Path.Combine(Path.GetDirectoryName(chemin), Path.GetFileNameWithoutExtension(chemin) + suffixe + Path.GetExtension(chemin));
        }
    }
}
