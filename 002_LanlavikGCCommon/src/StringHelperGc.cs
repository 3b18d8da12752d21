// Missing from the first commit, written from its callers (the GC rules and services): the GC's
// own string helpers.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the text is null, empty or only blanks.</summary>
        public static bool IsNullOrEmptyWithTrim(this string value)
        {
            return value == null || value.Trim().Length == 0;
        }
    }
}
