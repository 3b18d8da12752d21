// GC's own constants (Lanlavik GC) of the mailing letters, written from their caller in part 015 (the mailing entry: the CRM
// subject its letters are recorded under, and the model a new letter is copied from, in the letters' folder).
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class CourrierMailing
    {
        // no file shows these values: chosen
        /// <summary>The code of the CRM subject (category) the letters sent are recorded under.</summary>
        public const string CodeSujetCourrier = "PUBLI";
        /// <summary>The base model a new letter is copied from, in the letters' folder.</summary>
        public const string NomFichierBasePublipostage = "BasePublipostage" + ExtensionWordx;
    }
}
