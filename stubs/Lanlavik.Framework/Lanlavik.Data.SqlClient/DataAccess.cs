// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessCommand, DataAccessReaderResult):
// a SQL command of a data-access session and the rows it reads (an IDataReader), over System.Data.SqlClient.
using System;
using System.Data;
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

        /// <summary>
        /// Set while a caller takes charge of the command's SQL errors: an error it handles (returns true for)
        /// makes ExecuteNonQuery report 0 rows instead of throwing.
        /// </summary>
        public Func<SqlException, bool> SqlErrorHandler { get; set; }

        public DataAccessCommandResult ExecuteNonQuery()
        {
            try
            {
                return new DataAccessCommandResult { CommandResult = command.ExecuteNonQuery() };
            }
            catch (SqlException ex) when (SqlErrorHandler != null && SqlErrorHandler(ex))
            {
                return new DataAccessCommandResult();
            }
        }

        public DataAccessScalarResult ExecuteScalar()
        {
            return new DataAccessScalarResult(command.ExecuteScalar());
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    /// <summary>What a command that reads no rows did (CommandResult, the number of rows it changed: Lanlavik.Data/DataAccessResults.cs).</summary>
    public partial class DataAccessCommandResult
    {
    }

    /// <summary>The rows a command reads, column values read by name.</summary>
    public partial class DataAccessReaderResult : IDataReader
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

        public object this[int i] { get { return reader[i]; } }
        public int Depth { get { return reader.Depth; } }
        public bool IsClosed { get { return reader.IsClosed; } }
        public int RecordsAffected { get { return reader.RecordsAffected; } }
        public int FieldCount { get { return reader.FieldCount; } }
        public void Close() { reader.Close(); }
        public DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public bool NextResult() { return reader.NextResult(); }
        public bool GetBoolean(int i) { return reader.GetBoolean(i); }
        public byte GetByte(int i) { return reader.GetByte(i); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
        public char GetChar(int i) { return reader.GetChar(i); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return reader.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
        public IDataReader GetData(int i) { return reader.GetData(i); }
        public string GetDataTypeName(int i) { return reader.GetDataTypeName(i); }
        public DateTime GetDateTime(int i) { return reader.GetDateTime(i); }
        public decimal GetDecimal(int i) { return reader.GetDecimal(i); }
        public double GetDouble(int i) { return reader.GetDouble(i); }
        public Type GetFieldType(int i) { return reader.GetFieldType(i); }
        public float GetFloat(int i) { return reader.GetFloat(i); }
        public Guid GetGuid(int i) { return reader.GetGuid(i); }
        public short GetInt16(int i) { return reader.GetInt16(i); }
        public int GetInt32(int i) { return reader.GetInt32(i); }
        public long GetInt64(int i) { return reader.GetInt64(i); }
        public string GetName(int i) { return reader.GetName(i); }
        public int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public string GetString(int i) { return reader.GetString(i); }
        public object GetValue(int i) { return reader.GetValue(i); }
        public int GetValues(object[] values) { return reader.GetValues(values); }
        public bool IsDBNull(int i) { return reader.IsDBNull(i); }
    }
}
