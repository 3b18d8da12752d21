// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessSessionBase, DataAccessSession, the
// table-valued parameters DataAccessTableParameter*, and the DataAccessCommand members that take them): a session
// opens the configured connection (Connect.ConnectionString) in a transaction, runs its commands there and commits
// only on Complete; a session opened inside another shares its connection and transaction. A table-valued
// parameter is a SqlDbType.Structured DataTable of the database's table type named after its kind
// (TypeTableGuid, TypeTableDomainGuid...: columns Value, and DomainId for the domain kinds). Also DataAccessReader
// (the reader that DataAccessReaderResult is) and EnumExtensions.GetDataValue of a nullable enum.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessSessionBase : IDisposable
    {
        [ThreadStatic]
        private static SqlConnection connexionCourante;

        private readonly TransactionScope transaction;
        private readonly bool proprietaireConnexion;

        public DataAccessSessionBase(BusinessResult br)
            : this(TransactionScopeOption.Required, br)
        {
        }

        /// <summary>The caller's result, where the session notes the errors of its commands.</summary>
        public BusinessResult BusinessResult { get; private set; }

        public DataAccessCommand CreateSqlCommand(string commandText)
        {
            return new DataAccessCommand(new SqlCommand(commandText, connexionCourante));
        }

        /// <summary>A command whose text is the format filled with the arguments.</summary>
        public DataAccessCommand CreateSqlCommand(string format, params object[] args)
        {
            return CreateSqlCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        public DataAccessCommand CreateSqlCommand()
        {
            return CreateSqlCommand(null);
        }

        public DataAccessCommand CreateStoredProcCommand(string procedure)
        {
            return new DataAccessCommand(new SqlCommand(procedure, connexionCourante) { CommandType = CommandType.StoredProcedure });
        }

        /// <summary>Commits the session's work (when the outermost session ends).</summary>
        public void Complete()
        {
            transaction.Complete();
        }

        public void Dispose()
        {
            if (proprietaireConnexion)
            {
                connexionCourante.Dispose();
                connexionCourante = connexionExterieure;
            }
            else if (surConnexionDonnee)
            {
                connexionCourante = connexionExterieure;
            }
            transaction.Dispose();
        }
    }

    public partial class DataAccessSession : DataAccessSessionBase
    {
        public DataAccessSession(BusinessResult br) : base(br)
        {
        }
    }

    public partial class DataAccessCommand
    {
        public void SetParam(DataAccessTableParameterBase table)
        {
            command.Parameters.Add(new SqlParameter(table.Name, SqlDbType.Structured) { TypeName = table.TypeName, Value = table.Table });
        }

        public void ClearParams()
        {
            command.Parameters.Clear();
        }
    }

    /// <summary>The rows a command reads, seen as a reader.</summary>
    public partial interface DataAccessReader : IDataReader
    {
    }

    public partial class DataAccessReaderResult : DataAccessReader
    {
        /// <summary>The column's value as the enum T (from its stored number).</summary>
        public T GetEnumValue<T>(string name)
        {
            return (T)Enum.ToObject(typeof(T), reader[name]);
        }
    }

    /// <summary>A table-valued parameter: its name, the database table type and its rows.</summary>
    public abstract partial class DataAccessTableParameterBase
    {
        protected DataAccessTableParameterBase(string name, string typeName, params KeyValuePair<string, Type>[] columns)
        {
            Name = name;
            TypeName = typeName;
            Table = new DataTable();
            foreach (KeyValuePair<string, Type> column in columns)
            {
                Table.Columns.Add(column.Key, column.Value);
            }
        }

        public string Name { get; private set; }
        public string TypeName { get; private set; }
        public DataTable Table { get; private set; }

        protected static KeyValuePair<string, Type> Column<T>(string name)
        {
            return new KeyValuePair<string, Type>(name, typeof(T));
        }
    }

    public abstract partial class DataAccessTableParameter<T> : DataAccessTableParameterBase
    {
        protected DataAccessTableParameter(string name, string typeName) : base(name, typeName, Column<T>("Value"))
        {
        }

        public void AddLine(T value)
        {
            Table.Rows.Add(value);
        }
    }

    public partial class DataAccessTableParameterGuid : DataAccessTableParameter<Guid>
    {
        public DataAccessTableParameterGuid(string name) : base(name, "TypeTableGuid") { }
    }

    public partial class DataAccessTableParameterString : DataAccessTableParameter<string>
    {
        public DataAccessTableParameterString(string name) : base(name, "TypeTableString") { }
    }

    public partial class DataAccessTableParameterInt : DataAccessTableParameter<int>
    {
        public DataAccessTableParameterInt(string name) : base(name, "TypeTableInt") { }
    }
}

namespace Lanlavik.Progiciel.Data.SqlClient
{
    using Lanlavik.Data.SqlClient;

    /// <summary>A table-valued parameter of (DomainId, Value) rows.</summary>
    public abstract partial class DataAccessTableParameterDomain<T> : DataAccessTableParameterBase
    {
        protected DataAccessTableParameterDomain(string name, string typeName) : base(name, typeName, Column<int>("DomainId"), Column<T>("Value"))
        {
        }

        public void AddLine(int domainId, T value)
        {
            Table.Rows.Add(domainId, value);
        }
    }

    public partial class DataAccessTableParameterDomainGuid : DataAccessTableParameterDomain<Guid>
    {
        public DataAccessTableParameterDomainGuid(string name) : base(name, "TypeTableDomainGuid") { }
    }

    public partial class DataAccessTableParameterDomainString : DataAccessTableParameterDomain<string>
    {
        public DataAccessTableParameterDomainString(string name) : base(name, "TypeTableDomainString") { }
    }

    public partial class DataAccessTableParameterDomainInt : DataAccessTableParameterDomain<int>
    {
        public DataAccessTableParameterDomainInt(string name) : base(name, "TypeTableDomainInt") { }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        /// <summary>The data value of the enum value, null for none.</summary>
        public static string GetDataValue<T>(this T? value) where T : struct
        {
            return EnumHelper.GetDataValue(value);
        }
    }
}
