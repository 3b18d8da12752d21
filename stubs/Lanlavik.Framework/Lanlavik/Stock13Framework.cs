// Stands in for members of the maker's framework that part 013's stock rules call: DateHelper's comparison
// without a comparison kind (full date and time), and Lanlavik.Data.Linq's FirstOrDefault whose predicate
// answers with a BusinessResult<bool> (the first item it accepts; a failing answer stops the scan and
// its errors are returned); MathHelper's IsDoubleNull/IsDecimalNullOrEmpty extensions and EntitiesResults.Clear.
using System;
using System.Collections.Generic;

namespace Lanlavik
{
    public static partial class DateHelper
    {
        public static bool IsGreaterThanOrEqualTo(DateTime? a, DateTime? b) { return IsGreaterThanOrEqualTo(a, b, DateComparisonType.DateTime); }
    }
}

namespace Lanlavik.Data.Linq
{
    public static partial class BusinessResultEnumerable
    {
        public static BusinessResult<T> FirstOrDefault<T>(this IEnumerable<T> source, Func<T, BusinessResult<bool>> predicate)
        {
            var result = new BusinessResult<T>();
            foreach (T item in source)
            {
                BusinessResult<bool> reponse = predicate(item);
                result.Merge(reponse);
                if (!reponse.IsSuccess)
                {
                    return result;
                }
                if (reponse.Value)
                {
                    result.Value = item;
                    return result;
                }
            }
            return result;
        }
    }
}

namespace Lanlavik
{
    public static partial class MathHelper
    {
        /// <summary>True when the quantity is zero (a double has no null).</summary>
        public static bool IsDoubleNull(this double value) { return value == 0d; }

        /// <summary>True when the value is absent or zero.</summary>
        public static bool IsDecimalNullOrEmpty(this decimal? value) { return !value.HasValue || value.Value == 0m; }
    }
}

namespace Lanlavik.Data
{
    public partial class EntitiesResults
    {
        /// <summary>Forgets the per-entity results; their violations stay in the owner's.</summary>
        public void Clear() { _results.Clear(); }
    }
}
