// Missing from the first commit: the lookup of a country by its ISO code, which the VAT export of the EU documents (part 014) calls.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public static partial class PaysRules
    {
        /// <summary>The country of the list whose alpha-2 (Id) or alpha-3 code is codeIso, whatever its case; null when none.</summary>
        public static Pays DonnerPaysParCodeIso(string codeIso, List<Pays> listePays)
        {
            if (string.IsNullOrEmpty(codeIso) || listePays == null)
            {
                return null;
            }
            return listePays.Find(p => string.Equals(p.Id, codeIso, StringComparison.OrdinalIgnoreCase)
                || string.Equals(p.IdAlpha3, codeIso, StringComparison.OrdinalIgnoreCase));
        }
    }
}
