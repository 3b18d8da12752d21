// GC's own constants (Lanlavik GC) of the mailing letters, written from their callers in part 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class CourrierMailing
    {
        /// <summary>The CSV file the letters' mail merge reads, appended as it is to the export folder (so it begins with the separator).</summary>
        public const string NomFichierFusionCSV = @"\FusionCourrierMailing.csv"; // no file shows this value; chosen
    }
}
