// Stands in for the framework's string helper (Lanlavik.StringHelper.ContainsIgnoreCase), read by the campaigns list:
// whether a text holds a value, case aside (a null text holds nothing).
using System;

namespace Lanlavik
{
    public static partial class StringHelper
    {
        public static bool ContainsIgnoreCase(string texte, string valeur)
        {
            if (texte == null || valeur == null)
            {
                return false;
            }
            return texte.IndexOf(valeur, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
