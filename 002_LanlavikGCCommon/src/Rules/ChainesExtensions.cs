using System;

namespace Lanlavik.GC
{
    public static partial class ChainesExtensions
    {
        /// <summary>Égalité de deux chaînes sans tenir compte de la casse.</summary>
        public static bool CompareChainesSansCasseSensitive(this string chaine, string autre)
        {
            return string.Equals(chaine, autre, StringComparison.OrdinalIgnoreCase);
        }
    }
}
