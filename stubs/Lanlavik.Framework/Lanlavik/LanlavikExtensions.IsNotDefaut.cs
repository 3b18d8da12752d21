// Stands in for the maker's extension methods IsNotDefaut on Guid and Guid? (Lanlavik): true when the id holds a value
// other than the empty Guid.
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsNotDefaut(this Guid id) { return !GuidHelper.IsNullOrEmpty(id); }

        public static bool IsNotDefaut(this Guid? id) { return !GuidHelper.IsNullOrEmpty(id); }
    }
}
