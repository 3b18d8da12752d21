// Stand-in for the maker's framework (Lanlavik.Data): the numeric code of an enum value, which is the
// number its EnumValueDescription carries (0 where it carries none), and the reverse look-up.
using System;

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        public static int GetNumericValue<T>(T value)
        {
            EnumValueDescriptionAttribute description = GetValueDescription(value);
            return description == null ? 0 : description.sortOrder;
        }

        /// <summary>Finds the value of T whose numeric code is numericValue.</summary>
        public static bool Parse<T>(int numericValue, out T result)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            foreach (object value in Enum.GetValues(enumType))
            {
                EnumValueDescriptionAttribute description = GetValueDescription(value);
                if (description != null && description.sortOrder == numericValue)
                {
                    result = (T)value;
                    return true;
                }
            }
            result = default(T);
            return false;
        }
    }

    public static partial class EnumExtensions
    {
        public static int GetNumericValue<T>(this T value)
        {
            return EnumHelper.GetNumericValue(value);
        }
    }
}
