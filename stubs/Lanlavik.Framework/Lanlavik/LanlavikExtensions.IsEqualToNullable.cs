// Stands in for the maker's date extensions (Lanlavik.LanlavikExtensions.IsEqualTo on a date that may be unset): true when
// the date is set and is the same instant as the other (the shipment entry compares a listed shipment's date with the one saved).
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsEqualTo(this DateTime? a, DateTime b) { return a.HasValue && DateHelper.IsEqualTo(a.Value, b); }
    }
}
