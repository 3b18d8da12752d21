// Stand-in for the maker's framework (Lanlavik.EnumerableHelper): whether a sequence holds an item.
using System.Collections;

namespace Lanlavik
{
    public static partial class EnumerableHelper
    {
        public static bool IsNotNullOrEmpty(IEnumerable values)
        {
            return values != null && values.GetEnumerator().MoveNext();
        }
    }
}
