// Missing from the first commit, written from its callers (the carrier filters of GestionCom).
using System;

namespace Lanlavik.GC
{
    public static partial class ChainesExtensions
    {
        /// <summary>La chaîne contient l'autre, sans tenir compte de la casse.</summary>
        public static bool ContientInsensibleALaCasse(this string chaine, string autre)
        {
            return chaine != null && autre != null && chaine.IndexOf(autre, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
