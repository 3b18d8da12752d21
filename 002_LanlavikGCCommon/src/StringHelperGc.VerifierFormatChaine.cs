// Missing from the first commit, written from its callers (ImportInventairesArticlesRules, ImportFamArtRules,
// ImportInventairesDepartRules, MisesBtDetailsView): checks a text against a set of allowed characters.
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>
        /// True when every character of the text, upper-cased as the callers upper-case the allowed set, is one of
        /// caracteresAutorises (an empty or null text has none that is not).
        /// </summary>
        public static bool VerifierFormatChaine(string chaine, string caracteresAutorises)
        {
            if (string.IsNullOrEmpty(chaine))
            {
                return true;
            }
            foreach (char caractere in chaine.ToUpper(CultureInfo.CurrentUICulture))
            {
                if (caracteresAutorises == null || caracteresAutorises.IndexOf(caractere) < 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
