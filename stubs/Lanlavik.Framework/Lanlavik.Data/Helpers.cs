// Stands in for members of the maker's helpers that part 004's e-declaration rules call: a code
// compared with an enum member's data value, and the SQL Server datetime range check.
using System;

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        /// <summary>True when the code equals the member's data value, whatever its case.</summary>
        public static bool IsDataValueEqual<T>(this string valeur, T membre) where T : struct
        {
            return string.Equals(valeur, GetDataValue(membre), StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace Lanlavik
{
    public static partial class DateHelper
    {
        /// <summary>True when SQL Server's datetime can store the date (1753-01-01 to 9999-12-31).</summary>
        public static bool SqlDateTimeValidate(DateTime date)
        {
            return date >= SqlMinValue;
        }
    }
}
