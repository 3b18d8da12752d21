// Stands in for framework members that the connectors' data access (part 014's ConnecteurDAL) uses: an enum column read
// with a default for a database null (Lanlavik.Data.DataReaderHelper), and an enum value's resource id as an extension.
using System;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data
{
    public static partial class DataReaderHelper
    {
        public static T GetEnumValue<T>(DataAccessReaderResult reader, string name, T defaut)
        {
            object valeur = reader[name];
            return valeur == null || valeur is DBNull ? defaut : (T)Enum.ToObject(typeof(T), valeur);
        }
    }

    public static partial class EnumExtensions
    {
        public static string GetResourceId(this Enum valeur)
        {
            return EnumHelper.GetResourceId<object>(valeur);
        }
    }
}
