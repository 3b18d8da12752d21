// Missing from the first commit, written from its callers (part 013 SynchroERPRules, ImportInventairesArticlesRules): the
// decimals of a blend's origin shares and the field count of an article-inventory import line.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class NbDecimales
    {
        // No file shows this value; chosen: two decimals, as the default format.
        public const int POURCENTAGE = DEUX_DECIMALES;
    }

    public static partial class NbreProprietesImport
    {
        /// <summary>The line's fields, champs[0] (date) to champs[7] (vintage).</summary>
        public static readonly int ImportInventaireArticles = 8;
    }
}
