// Stand-in for the maker's framework (Lanlavik.Data): reads the EnumValueDescription of enum
// values. The data value of a value is its short description (the code written to files and
// messages), or its name where it has none.
using System;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        public static EnumValueDescriptionAttribute GetValueDescription(object value)
        {
            if (value == null)
            {
                return null;
            }
            // A value with several names (aliases) takes the description that one of its names carries.
            return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => Equals(f.GetValue(null), value))
                .SelectMany(f => f.GetCustomAttributes(typeof(EnumValueDescriptionAttribute), false).Cast<EnumValueDescriptionAttribute>()).FirstOrDefault();
        }

        public static string GetDataValue<T>(T value)
        {
            object boxed = value;
            if (boxed == null)
            {
                return null;
            }
            EnumValueDescriptionAttribute description = GetValueDescription(boxed);
            return description != null && description.shortDescription != null ? description.shortDescription : boxed.ToString();
        }

        /// <summary>Finds the value of T whose data value is dataValue.</summary>
        public static bool Parse<T>(string dataValue, out T result)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            foreach (object value in Enum.GetValues(enumType))
            {
                if (string.Equals(GetDataValue(value), dataValue, StringComparison.Ordinal))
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
        public static string GetDataValue<T>(this T value)
        {
            return EnumHelper.GetDataValue(value);
        }

        public static bool Parse<T>(this string dataValue, out T result)
        {
            return EnumHelper.Parse(dataValue, out result);
        }
    }
}
