using System;
using System.Globalization;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text without its accents and other diacritics ("Rebêches" gives "Rebeches"); null stays null.</summary>
        public static string NettoyerDiacritique(string valeur)
        {
            if (valeur == null)
            {
                return null;
            }
            var resultat = new StringBuilder(valeur.Length);
            foreach (char c in valeur.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    resultat.Append(c);
                }
            }
            return resultat.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>Decoding of the stored partner identifiers: the encoding is not part of these sources, so it refuses.</summary>
        public static string Decoder(this string valeur)
        {
            throw new NotSupportedException("The decoding of stored identifiers is not available.");
        }
    }
}
