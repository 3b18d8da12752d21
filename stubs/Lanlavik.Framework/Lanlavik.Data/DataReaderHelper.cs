// Stand-in for the maker's framework (Lanlavik.Data.DataReaderHelper): column values of the row a reader
// stands on, read by name (on any data record also as extension methods) (an enum from its stored number), a database null giving null (or the default given).
using System;
using System.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data
{
    public static partial class DataReaderHelper
    {
        public static string GetStringValue(DataAccessReaderResult reader, string name) { return GetValue<string>(reader[name], null); }
        public static string GetStringValue(this IDataRecord reader, string name) { return GetValue<string>(reader[name], null); }
        public static Guid GetGuidValue(DataAccessReaderResult reader, string name) { return GetValue(reader[name], Guid.Empty); }
        public static Guid GetGuidValue(this IDataRecord reader, string name) { return GetValue(reader[name], Guid.Empty); }
        public static T GetValue<T>(DataAccessReaderResult reader, string name) { return GetValue(reader[name], default(T)); }
        public static T GetValue<T>(this IDataRecord reader, string name) { return GetValue(reader[name], default(T)); }
        public static T GetValue<T>(DataAccessReaderResult reader, string name, T defaut) { return GetValue(reader[name], defaut); }
        public static T GetValue<T>(this IDataRecord reader, string name, T defaut) { return GetValue(reader[name], defaut); }
        public static T? GetNullableValue<T>(DataAccessReaderResult reader, string name) where T : struct { return GetValue<T?>(reader[name], null); }
        public static T? GetNullableValue<T>(this IDataRecord reader, string name) where T : struct { return GetValue<T?>(reader[name], null); }
        public static T GetEnumValue<T>(DataAccessReaderResult reader, string name) { return (T)Enum.ToObject(typeof(T), reader[name]); }
        public static T GetEnumValue<T>(IDataRecord reader, string name) { return (T)Enum.ToObject(typeof(T), reader[name]); }

        private static T GetValue<T>(object value, T defaut)
        {
            if (value == null || value is DBNull)
            {
                return defaut;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(value.GetType() == type ? value : type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type));
        }
    }
}
