// Stand-in for the maker's framework (Lanlavik.Data.SqlClient: DataAccessResult, DataAccessNonQueryResult,
// DataAccessScalarResult, the session's connection; Lanlavik.Data.ConnectBase): what a command returns, and the
// connection of the current data-access session as the directory services take it.
using System;
using System.Data.SqlClient;

namespace Lanlavik.Data
{
    /// <summary>The SQL Server connection (and its transaction scope) of the current data-access session.</summary>
    public partial class ConnectBase
    {
        public ConnectBase(SqlConnection connexion)
        {
            CurrentConnection = connexion;
        }

        public SqlConnection CurrentConnection { get; private set; }
    }
}

namespace Lanlavik.Data.SqlClient
{
    /// <summary>The outcome of a command; callers hold it in a using block (it holds nothing to release).</summary>
    public partial class DataAccessResult : IDisposable
    {
        public void Dispose()
        {
        }
    }

    /// <summary>The outcome of a command run without reading rows.</summary>
    public partial class DataAccessNonQueryResult : DataAccessResult
    {
        /// <summary>The number of rows the command changed.</summary>
        public int CommandResult { get; set; }
    }

    public partial class DataAccessCommandResult : DataAccessNonQueryResult
    {
    }

    /// <summary>The first column of the first row a command read (null when it read none or a database null).</summary>
    public partial class DataAccessScalarResult : DataAccessResult
    {
        public DataAccessScalarResult(object valeur)
        {
            CommandResult = valeur is DBNull ? null : valeur;
        }

        public object CommandResult { get; private set; }
    }

    public partial class DataAccessSessionBase
    {
        /// <summary>The session's connection, for the directory services that read and write through it.</summary>
        public ConnectBase Connection
        {
            get { return new ConnectBase(connexionCourante); }
        }
    }

    public partial class DataAccessReaderResult
    {
        /// <summary>A SQL error of the read throws here (it is not recorded on the reader), so a reader has none.</summary>
        public bool HasDataAccessViolations
        {
            get { return false; }
        }
    }
}
