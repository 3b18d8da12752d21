// Missing from the first commit, written from its caller (part 013 ImportApportsRules): a time of day given in minutes, on
// the same reference day as ConvertirHeureEnDateTime.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class HeureHelper
    {
        public static DateTime ConvertirMinutesEnDateTime(double minutes)
        {
            return ConvertirHeureEnDateTime(TimeSpan.FromMinutes(minutes));
        }
    }
}
