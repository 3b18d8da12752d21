// Missing from the first commit, written from its callers (part 004's rules): string comparisons
// of the GC's string helpers.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>Equality of two strings ignoring case.</summary>
        public static bool CompareChainesSansCasseSensitive(string chaine, string autre)
        {
            return string.Equals(chaine, autre, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Ordinal comparison where null comes before any string (0 when equal).</summary>
        public static int CompareNullable(this string chaine, string autre)
        {
            return string.CompareOrdinal(chaine, autre);
        }
    }
}
