// Stand-in for the maker's framework (namespace Lanlavik): collection extension the GC's rules call.
using System.Collections;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsEmpty(this IEnumerable values) { return !values.GetEnumerator().MoveNext(); }
    }
}
