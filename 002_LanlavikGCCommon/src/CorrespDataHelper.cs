// Missing from the first commit, written from its callers (part 005's INAO list, which searches labels whatever their accents):
// the GC's text helper that takes the accents off a text (é -> e, ç -> c), the letters and everything else kept.
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static partial class CorrespDataHelper
    {
        /// <summary>The text without its accents (null stays null).</summary>
        public static string SansAccent(string texte)
        {
            if (texte == null)
            {
                return null;
            }
            string decompose = texte.Normalize(NormalizationForm.FormD);
            return new string(decompose.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
        }
    }
}
