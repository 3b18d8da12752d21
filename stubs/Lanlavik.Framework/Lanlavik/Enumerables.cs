// Stand-in for the maker's framework (Lanlavik collection extensions): whether a sequence holds
// exactly a given number of elements (RepartitionProduitRules, part 013).
using System.Collections.Generic;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool HasExactly<T>(this IEnumerable<T> values, int count)
        {
            int n = 0;
            foreach (T value in values)
            {
                if (++n > count) return false;
            }
            return n == count;
        }
    }
}
