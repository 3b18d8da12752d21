// Stand-in for the maker's framework (Lanlavik.Data.EnumExtensions.GetFlags): the single-bit members of a flags enum that a
// value holds, each once, in the order of their values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static IEnumerable<T> GetFlags<T>(this T value) where T : struct
        {
            ulong bits = unchecked((ulong)Convert.ToInt64(value));
            return Enum.GetValues(typeof(T)).Cast<T>()
                .Select(flag => new { Flag = flag, Bit = unchecked((ulong)Convert.ToInt64(flag)) })
                .Where(f => f.Bit != 0 && (f.Bit & (f.Bit - 1)) == 0 && (bits & f.Bit) == f.Bit)
                .GroupBy(f => f.Bit).Select(g => g.First()).OrderBy(f => f.Bit).Select(f => f.Flag).ToList();
        }
    }
}
