// Stands in for members of the maker's helpers that part 004's rules call: the smallest date SQL
// Server stores (DateHelper.SqlMinValue) and the typed null check (Requires.NotNull<T>).
using System;

namespace Lanlavik
{
    public static partial class DateHelper
    {
        public static readonly DateTime SqlMinValue = new DateTime(1753, 1, 1);
    }

    public static partial class Requires
    {
        public static void NotNull<T>(T value, string parameterName) where T : class
        {
            NotNull((object)value, parameterName);
        }
    }
}
