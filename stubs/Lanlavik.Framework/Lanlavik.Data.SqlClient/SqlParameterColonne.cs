// Stands in for the framework's column-name member of a SQL parameter (Lanlavik.Data.SqlClient): the DALs name a
// table column by the parameter built for it (ParametresSQL*.X.ColumnName), that is its name without the '@'.
namespace Lanlavik.Data.SqlClient
{
    public static partial class SqlParameterColonneExtensions
    {
        extension(System.Data.SqlClient.SqlParameter parametre)
        {
            public string ColumnName => parametre.ParameterName.TrimStart('@');
        }
    }
}
