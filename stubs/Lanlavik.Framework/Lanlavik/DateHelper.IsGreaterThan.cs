// Stands in for members of the maker's helpers that part 004's rules call: date comparisons
// without a comparison type (to the instant, as DateHelper.IsEqualTo does), the enum value of
// a numeric value, the one-argument deep copy, and the emptiness check of Lanlavik.Data.EnumerableHelper.
using System;
using System.Collections;
using System.Linq;

namespace Lanlavik
{
    public static partial class DateHelper
    {
        public static bool IsGreaterThan(DateTime? a, DateTime? b) { return IsGreaterThan(a, b, DateComparisonType.DateTime); }

        public static bool IsLessThanOrEqualTo(DateTime? a, DateTime? b) { return IsLessThanOrEqualTo(a, b, DateComparisonType.DateTime); }
    }

    public static partial class LanlavikExtensions
    {
        public static bool IsLessThanOrEqualTo(this DateTime a, DateTime? b) { return DateHelper.IsLessThanOrEqualTo(a, b); }

        public static bool IsLessThan(this DateTime? a, DateTime? b) { return DateHelper.IsLessThan(a, b, DateComparisonType.DateTime); }
    }
}

namespace Lanlavik.Data
{
    public static partial class CloneableManager
    {
        /// <summary>A new object holding a deep copy of the source's public properties (an array: a new
        /// array of copied items).</summary>
        public static T DeepCopy<T>(T source) where T : class
        {
            var array = source as Array;
            if (array == null)
            {
                return (T)Copy(source);
            }
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
            {
                copy.SetValue(Copy(array.GetValue(i)), i);
            }
            return (T)(object)copy;
        }
    }

    public static partial class EnumHelper
    {
        /// <summary>The value of T whose description carries the numeric value; T's default when none does.</summary>
        public static T GetValueOfEnum<T>(int numericValue)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            foreach (object value in Enum.GetValues(enumType))
            {
                EnumValueDescriptionAttribute description = GetValueDescription(value);
                if (description != null && description.sortOrder == numericValue)
                {
                    return (T)value;
                }
            }
            return default(T);
        }
    }

    public static partial class EnumerableHelper
    {
        /// <summary>True for null or for a sequence (or string) with no item.</summary>
        public static bool IsNullOrEmpty(IEnumerable values)
        {
            return values == null || !values.Cast<object>().Any();
        }
    }
}
