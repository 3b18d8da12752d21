// Stands in for the framework's Lanlavik.Data.EnumerableHelper.IsNullOrEmpty<T> that part 014's stock printout
// calls with its type given (IsNullOrEmpty<char>(code)): null or a sequence with no item.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public static partial class EnumerableHelper
    {
        public static bool IsNullOrEmpty<T>(IEnumerable<T> values)
        {
            return values == null || !values.Any();
        }
    }
}
