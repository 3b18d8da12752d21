// Member of the GC's SQL helper called by the 1270 DALs of part 006 (src/Moulinette), which build plain SqlCommands: the table
// parameter of ids joined by the query, as AlimenterSqlParameterPourJointureTypeTable does for a DataAccessCommand.
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class SQLHelperGC
    {
        public static void AlimenterSqlParameterPourJointureTypeTable<T>(IEnumerable<T> liste, SqlCommand commande, string nom, bool inclureDomaine = false)
        {
            TableIds<T> table = CreerTableIds(liste, nom, inclureDomaine);
            commande.Parameters.Add(new SqlParameter(table.Name, SqlDbType.Structured) { TypeName = table.TypeName, Value = table.Table });
        }
    }
}
