// Stands in for the maker's date helper (Lanlavik.DateHelper): date comparisons.
using System;

namespace Lanlavik
{
    public static partial class DateHelper
    {
        /// <summary>True when both dates are the same instant.</summary>
        public static bool IsEqualTo(this DateTime date, DateTime other)
        {
            return date == other;
        }
    }
}
