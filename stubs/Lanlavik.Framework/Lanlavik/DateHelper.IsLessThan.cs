// Stand-in for members of the maker's helpers that part 006's InterventionService and AnalyseService call: the date comparisons
// without a comparison type (to the instant, as the other two-argument forms), Guid.IsNotEmpty, and Lanlavik.ExceptionHelper.CheckNullRef
// (the value when it is there; a NullReferenceException naming what is missing otherwise).
using System;

namespace Lanlavik
{
    public static partial class DateHelper
    {
        public static bool IsLessThan(DateTime? a, DateTime? b) { return IsLessThan(a, b, DateComparisonType.DateTime); }
    }

    public static partial class LanlavikExtensions
    {
        public static bool IsGreaterThan(this DateTime a, DateTime? b) { return DateHelper.IsGreaterThan(a, b); }

        public static bool IsNotEmpty(this Guid id) { return id != Guid.Empty; }
    }

    public static partial class ExceptionHelper
    {
        public static T CheckNullRef<T>(T value) where T : class
        {
            return CheckNullRef(value, typeof(T).Name);
        }

        public static T CheckNullRef<T>(T value, string nom) where T : class
        {
            if (value == null)
            {
                throw new NullReferenceException(nom);
            }
            return value;
        }
    }
}

namespace Lanlavik.Data
{
    // Lanlavik.Data.RuleViolationCollection.Add of a violation known by its kind alone (InterventionService's cascade deletions).
    public partial class RuleViolationCollection
    {
        public BusinessViolation Add(int errorKind, BusinessViolationLevel level)
        {
            return Add(errorKind, level, null);
        }
    }
}
