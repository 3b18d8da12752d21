// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.CreationBase): the creation of a database without data, one
// module's tables at a time: the database is made if it is not there (dropped first when ecraser), in cheminBDD if given,
// then the module's creation script runs in it.
using System.Data.SqlClient;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Runtime.Reflection;

namespace Lanlavik.Progiciel.Data
{
    public partial class CreationBase
    {
        public void CreationBaseSQLSansDonnees(string nomBase, string module, string cheminScripts, string cheminBDD, bool ecraser, out BusinessResult br)
        {
            br = new BusinessResult();
            // no file shows the '#' marks' meaning; chosen: they enclose the name as given
            string nom = nomBase.Trim('#');
            var sqlHelper = new SqlHelper();
            if (ecraser && sqlHelper.ExistBase(nom))
            {
                sqlHelper.DeleteBase(nom);
            }
            if (!sqlHelper.ExistBase(nom))
            {
                SqlHelper.Executer("master",
                    "DECLARE @q nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@nom) + CASE WHEN @chemin = N'' THEN N'' ELSE"
                    + " N' ON (NAME = ' + QUOTENAME(@nom) + N', FILENAME = N''' + REPLACE(@chemin + N'\\' + @nom + N'.mdf', N'''', N'''''') + N''')"
                    + " LOG ON (NAME = ' + QUOTENAME(@nom + N'_log') + N', FILENAME = N''' + REPLACE(@chemin + N'\\' + @nom + N'_log.ldf', N'''', N'''''') + N''')' END; EXEC (@q)",
                    false, new SqlParameter("@nom", nom), new SqlParameter("@chemin", cheminBDD ?? string.Empty));
            }
            // no file shows the creation scripts' names; chosen
            string script = string.IsNullOrEmpty(cheminScripts)
                ? RessourceHelper.GetContentOfScriptFile("GC.Res.Unlocalized.Service.dll", "GC.Res.Unlocalized.Service.Creation" + module + ".sql")
                : File.ReadAllText(Path.Combine(cheminScripts, "Creation" + module + ".sql"));
            try
            {
                sqlHelper.ExecuteScriptStream(script, nom);
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKinds.CreationBaseSQL.ScriptEnErreur, e.Message);
            }
        }
    }
}

namespace Lanlavik.Data
{
    public partial class BusinessErrorKinds
    {
        public static class CreationBaseSQL
        {
            // no file shows this value; chosen
            public static readonly int ScriptEnErreur = GetNewId(994000, 1);
        }
    }
}
