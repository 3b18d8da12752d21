// Missing from the first commit, written from its callers (part 013 PersonnePhysiqueRules, part 014
// BureauDouanesService): a name cleaned into a code, accents dropped, words removed, and only the
// allowed characters kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>
        /// The text without its accents (upper-cased when asked), without the words to remove
        /// (compared with or without case), with its spaces removed when asked, keeping only the
        /// allowed characters (and the spaces that remain). A null text gives an empty string.
        /// </summary>
        public static string NettoyerChaineSelonMotsEtCaracteresAutorisesInsensibleDiacritiques(string chaine, IEnumerable<string> motsASupprimer, string caracteresAutorises, bool sensibleALaCasse, bool mettreEnMajuscules, bool supprimerEspaces)
        {
            if (chaine == null)
            {
                return string.Empty;
            }

            var sansAccents = new StringBuilder();
            foreach (char c in chaine.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sansAccents.Append(c);
                }
            }
            string texte = sansAccents.ToString().Normalize(NormalizationForm.FormC);
            if (mettreEnMajuscules)
            {
                texte = texte.ToUpperInvariant();
            }

            var comparaison = sensibleALaCasse ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            var mots = texte.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                            .Where(mot => motsASupprimer == null || !motsASupprimer.Contains(mot, comparaison));
            texte = string.Join(supprimerEspaces ? string.Empty : " ", mots);

            return new string(texte.Where(c => c == ' ' || caracteresAutorises.IndexOf(c) >= 0).ToArray());
        }
    }
}
