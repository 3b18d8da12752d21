// Stands in for the framework's enum helpers on number codes: the number an enum value stands for
// (GetNumericValue) and the value of an enum that a number code stands for (Parse).
using System;

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static int GetNumericValue(this Enum value)
        {
            return Convert.ToInt32(value);
        }
    }

    public static partial class EnumHelper
    {
        /// <summary>Finds the value of T whose number is numericValue.</summary>
        public static bool Parse<T>(int numericValue, out T result)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            foreach (object value in Enum.GetValues(enumType))
            {
                if (Convert.ToInt32(value) == numericValue)
                {
                    result = (T)value;
                    return true;
                }
            }
            result = default(T);
            return false;
        }
    }
}
