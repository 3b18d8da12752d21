// Stands in for the maker's ComparableExtensions.IsBetween (Lanlavik.Data) on a value that may be missing (a date not
// entered): a missing value lies between no bounds.
using System;

namespace Lanlavik.Data
{
    public static partial class ComparableExtensions
    {
        /// <summary>True when the value is given and lies between the two bounds, both included.</summary>
        public static bool IsBetween<T>(this T? valeur, T minimum, T maximum) where T : struct, IComparable<T>
        {
            return valeur.HasValue && valeur.Value.IsBetween(minimum, maximum);
        }
    }
}
