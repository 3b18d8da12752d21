// Missing from the first commit: the member of the GC's date helper that the document-edition DAL and the
// integrity rules call before writing a system date (partial, with DateTimeHelper.cs).
using System;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The date as the database keeps it: milliseconds and finer ticks dropped, so that the value
        /// written and the value read back are equal.</summary>
        public static DateTime RetraiterDatePourSQL(DateTime date)
        {
            return new DateTime(date.Ticks - date.Ticks % TimeSpan.TicksPerSecond, date.Kind);
        }
    }
}
