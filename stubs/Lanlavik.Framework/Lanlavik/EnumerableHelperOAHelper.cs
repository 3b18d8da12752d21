// Stands in for more of the maker's helpers (Lanlavik.EnumerableHelper, Lanlavik.OAHelper): whether a typed sequence holds
// an item, and the object helper through which the shipment printouts compare references (object's ReferenceEquals).
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static partial class EnumerableHelper
    {
        public static bool IsNotNullOrEmpty<T>(IEnumerable<T> values) { return values != null && values.Any(); }
    }

    public static partial class OAHelper
    {
    }
}
