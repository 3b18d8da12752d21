// GC's own constants (Lanlavik GC) of the mailing letters, written from their caller in part 015 (the mailing entry: where it
// looks for the word processors installed, the icons it shows for them, the parts of a Word document it reads to know whether
// the letter is an e-mail, the backups of its models). No file shows these values: chosen (the registry keys and the docx
// settings part are those of Windows and of the Office Open XML format).
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class CourrierMailing
    {
        /// <summary>The value of the word processors' registry keys that holds their folder.</summary>
        public const string ClefRegistre = "Path";
        public const string CheminRegistreWord = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe";
        public const string NomExecutableWord = "WINWORD.EXE";
        public const string CheminRegistreWord365 = @"SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe";
        public const string NomExecutableWord365 = "WINWORD.EXE";
        public const string CheminRegistreOpenOfficeWriter = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\soffice.exe";
        public const string NomExecutableOpenOfficeWriter = "swriter.exe";

        /// <summary>The icons of the word processors and of the product (the letters' list).</summary>
        public const string NomLogoWord = "Word.png";
        public const string NomLogoAutreLogicielExterne = "TraitementDeTexte.png";
        public const string NomLogoLanlavik = "Lanlavik.png";

        /// <summary>The folder (under the temporary folder) a Word document is extracted to, and its settings part there.</summary>
        public const string NomArchiveDocumentWord = @"DocumentWordCourrierMailing\";
        public const string CheminParametreDocumentWord = NomArchiveDocumentWord + @"word\settings.xml";
        /// <summary>The settings' node giving the merge's main document type, and the type of an e-mail merge.</summary>
        public const string NomNoeudTypeDocumentPrincipal = "mainDocumentType";
        public const string NomAttributEmail = "email";

        /// <summary>The extension of the models' backups (numbered after it).</summary>
        public const string ExtensionBak = ".bak";
    }
}
