// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.Connect, Lanlavik.Data.SqlClient,
// Lanlavik.Progiciel.ServiceModel.ServiceContext, Lanlavik.Requires): the SQL Server connection of
// the data access, SQL parameters, the context of the current service call, argument checks.
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Lanlavik.Progiciel.Data
{
    /// <summary>A connection to the GC database, opened with the connection string that the server start sets.</summary>
    public partial class Connect : IDisposable
    {
        /// <summary>The SQL Server connection string of the data access (set by the GC server start).</summary>
        public static string ConnectionString { get; set; }

        public SqlConnection CurrentConnection { get; private set; }

        public void Open()
        {
            // The connection may already stand, made by CreateSqlCommand before the Open.
            CurrentConnection = CurrentConnection ?? new SqlConnection(ConnectionString);
            CurrentConnection.Open();
        }

        public void Dispose()
        {
            if (CurrentConnection != null)
            {
                CurrentConnection.Dispose();
            }
        }
    }
}

namespace Lanlavik.Data.SqlClient
{
    public static partial class SqlParameterHelper
    {
        /// <summary>A parameter of that name holding value (DBNull for null).</summary>
        public static SqlParameter GetParameter(string parameterName, object parameterValue)
        {
            return new SqlParameter(parameterName, parameterValue ?? DBNull.Value);
        }
    }
}

namespace Lanlavik.Progiciel.ServiceModel
{
    /// <summary>
    /// Context of the current service call. The calls carry no client culture here, so the
    /// client's country is that of the culture the call runs under (the language: ServiceContextBase).
    /// </summary>
    public partial class ServiceContext
    {
        public static new ServiceContext Current
        {
            get { return new ServiceContext(); }
        }

        public string Country
        {
            get { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
        }
    }
}

