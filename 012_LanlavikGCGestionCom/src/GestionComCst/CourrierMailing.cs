// GC's own constants (Lanlavik GC) of the mailing letters, written from their callers in part 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class CourrierMailing
    {
        /// <summary>The CSV file the letters' mail merge reads, appended as it is to the export folder (so it begins with the separator).</summary>
        public const string NomFichierFusionCSV = @"\FusionCourrierMailing.csv"; // no file shows this value; chosen

        // named by callers (the mailing entry, its models and their duplication); no file shows their values: chosen
        /// <summary>The Word documents' extension (a search on it with a trailing * also finds .docx).</summary>
        public const string ExtensionWord = ".doc";
        public const string ExtensionWordx = ".docx";
        public const string ExtensionOpenOffice = ".odt";
        /// <summary>The client program's folder name, replaced by the letters' folder name to find the letters beside it.</summary>
        public const string Client = "Client";
        /// <summary>The letters' folder (under the program's folder).</summary>
        public const string Lettres = "Lettres";
        /// <summary>The kind of the print forms a mailing's report is generated with.</summary>
        public const string TypeFormeImpression = "CourrierMailing";
    }
}
