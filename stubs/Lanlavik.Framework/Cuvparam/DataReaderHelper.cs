// Stand-in for the maker's framework (Lanlavik.Data.DataReaderHelper, DataAccessReaderResult.GetValue with a
// default): a column of the current row read by name, as T (an enum from its stored number), a database null
// giving T's default (or the given one) or null.
using System;
using System.Data;

namespace Lanlavik.Data
{
    public static partial class DataReaderHelper
    {
        public static Guid GetGuidValue(IDataReader reader, string name)
        {
            return GetValue<Guid>(reader, name);
        }

        public static string GetStringValue(IDataReader reader, string name)
        {
            object value = reader[name];
            return value is DBNull ? null : Convert.ToString(value);
        }

        public static T GetValue<T>(IDataReader reader, string name)
        {
            object value = reader[name];
            return value is DBNull ? default(T) : Convertir<T>(value);
        }

        public static T GetValue<T>(IDataReader reader, string name, T defaultValue)
        {
            object value = reader[name];
            return value is DBNull ? defaultValue : Convertir<T>(value);
        }

        public static T? GetNullableValue<T>(IDataReader reader, string name) where T : struct
        {
            object value = reader[name];
            return value is DBNull ? (T?)null : Convertir<T>(value);
        }

        /// <summary>value as T: itself when it is one, an enum from its number, else converted.</summary>
        public static T Convertir<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessReaderResult
    {
        /// <summary>The column's value as T, defaultValue for a database null.</summary>
        public T GetValue<T>(string name, T defaultValue)
        {
            object value = this[name];
            return value is DBNull ? defaultValue : DataReaderHelper.Convertir<T>(value);
        }
    }
}
