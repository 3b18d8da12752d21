// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessCommand, DataAccessReaderResult):
// a SQL command of a data-access session and the rows it reads, over System.Data.SqlClient.
using System;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>A SQL Server command running on the connection and transaction of its session.</summary>
    public partial class DataAccessCommand : IDisposable
    {
        private readonly SqlCommand command;

        public DataAccessCommand(SqlCommand command)
        {
            this.command = command;
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public SqlParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        /// <summary>Adds a parameter of that name holding value (DBNull for null).</summary>
        public void SetParam(string name, object value)
        {
            command.Parameters.Add(SqlParameterHelper.GetParameter(name, value));
        }

        public DataAccessReaderResult ExecuteReader()
        {
            return new DataAccessReaderResult(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    /// <summary>The rows a command reads, column values read by name.</summary>
    public partial class DataAccessReaderResult : IDisposable
    {
        private readonly SqlDataReader reader;

        public DataAccessReaderResult(SqlDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetStringValue(string name)
        {
            object value = reader[name];
            return value is DBNull ? null : Convert.ToString(value);
        }

        public Guid GetGuidValue(string name)
        {
            return GetValue<Guid>(name);
        }

        /// <summary>The column's value as T (default of T for a database null).</summary>
        public T GetValue<T>(string name)
        {
            object value = reader[name];
            if (value is DBNull)
            {
                return default(T);
            }
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>The column's value, null for a database null.</summary>
        public T? GetNullableValue<T>(string name) where T : struct
        {
            object value = reader[name];
            if (value is DBNull)
            {
                return null;
            }
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
