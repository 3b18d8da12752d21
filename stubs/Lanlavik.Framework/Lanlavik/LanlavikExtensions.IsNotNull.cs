// Stands in for more of the maker's extension methods (Lanlavik.LanlavikExtensions): whether an object is set, and
// whether a Guid is set (neither null nor empty), as the screens' views ask.
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsNotNull(this object value) { return value != null; }

        public static bool IsNotNullOrEmpty(this Guid id) { return !GuidHelper.IsNullOrEmpty(id); }
    }
}
