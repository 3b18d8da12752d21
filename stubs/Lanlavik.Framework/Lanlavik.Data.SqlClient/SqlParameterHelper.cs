// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.SqlParameterHelper): a parameter of
// that name holding a value of the type given (DBNull for null); Part008 holds the untyped one.
using System;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    public static partial class SqlParameterHelper
    {
        public static SqlParameter GetParameter<T>(string name, T value)
        {
            return new SqlParameter(name, (object)value ?? DBNull.Value);
        }
    }
}
