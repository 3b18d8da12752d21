// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.SqlHelper, SqlHelperException): work on whole databases of the
// server that the data access's connection string names (existence, drop, restore, data directory, schema version) and the
// run of a SQL script, batch by batch (lines "GO" part them); a batch that fails raises a SqlHelperException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.Data.SqlClient
{
    public class SqlHelperException : Exception
    {
        public SqlHelperException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public partial class SqlHelper
    {
        // no file shows this value; chosen
        private const int TimeOutParDefaut = 30;

        /// <summary>An open connection to the database, outside any transaction (CREATE, DROP and RESTORE run in none).</summary>
        internal static SqlConnection Connexion(string nomBase)
        {
            var builder = new SqlConnectionStringBuilder(Connect.ConnectionString) { InitialCatalog = nomBase, Enlist = false };
            var connexion = new SqlConnection(builder.ConnectionString);
            connexion.Open();
            return connexion;
        }

        internal static object Executer(string nomBase, string requete, bool scalaire, params SqlParameter[] parametres)
        {
            using (SqlConnection connexion = Connexion(nomBase))
            using (var commande = new SqlCommand(requete, connexion))
            {
                commande.Parameters.AddRange(parametres);
                object valeur = scalaire ? commande.ExecuteScalar() : commande.ExecuteNonQuery();
                return valeur is DBNull ? null : valeur;
            }
        }

        public bool ExistBase(string nomBase)
        {
            return Executer("master", "SELECT DB_ID(@nom)", true, new SqlParameter("@nom", nomBase)) != null;
        }

        public void DeleteBase(string nomBase)
        {
            Executer("master", "DECLARE @q nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@nom) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE ' + QUOTENAME(@nom); EXEC (@q)",
                false, new SqlParameter("@nom", nomBase));
        }

        /// <summary>The server's default directory of database files.</summary>
        public string DatabaseDirectoryPath
        {
            get { return (string)Executer("master", "SELECT CAST(SERVERPROPERTY('InstanceDefaultDataPath') AS nvarchar(260))", true); }
        }

        /// <summary>The version of the schema of the database.</summary>
        public Version GetSchemaVersion(string nomBase, string schema)
        {
            // no file shows where the schema version lives; chosen: the schema's extended property "Version"
            var valeur = (string)Executer(nomBase, "SELECT CAST(value AS nvarchar(50)) FROM sys.extended_properties WHERE class = 3 AND major_id = SCHEMA_ID(@schema) AND name = N'Version'",
                true, new SqlParameter("@schema", schema));
            Version version;
            if (!Version.TryParse(valeur, out version))
            {
                throw new SqlHelperException("Le schéma " + schema + " de la base " + nomBase + " n'a pas de version.", null);
            }
            return version;
        }

        public void ExecuteScriptStream(string script, string nomBase)
        {
            ExecuteScriptStream(script, nomBase, new Dictionary<string, string>(), TimeOutParDefaut);
        }

        /// <summary>Runs the script on the database, each batch with the given values as its parameters (@name → value).</summary>
        public void ExecuteScriptStream(string script, string nomBase, Dictionary<string, string> parametres, int timeOut)
        {
            string[] lots = Regex.Split(script ?? string.Empty, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            using (SqlConnection connexion = Connexion(nomBase))
            {
                foreach (string lot in lots.Where(l => !string.IsNullOrWhiteSpace(l)))
                {
                    using (var commande = new SqlCommand(lot, connexion) { CommandTimeout = timeOut })
                    {
                        commande.Parameters.AddRange(parametres.Select(p => new SqlParameter(p.Key, p.Value)).ToArray());
                        try
                        {
                            commande.ExecuteNonQuery();
                        }
                        catch (SqlException e)
                        {
                            throw new SqlHelperException(e.Message, e);
                        }
                    }
                }
            }
        }

        /// <summary>Restores the backup as the database, its data files named after cheminPhysique, its log in repertoireJournal.</summary>
        public void RestoreBase(string cheminBak, string nomBase, string cheminPhysique, string repertoireJournal)
        {
            var fichiers = new DataTable();
            using (SqlConnection connexion = Connexion("master"))
            using (var commande = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @bak", connexion))
            {
                commande.Parameters.AddWithValue("@bak", cheminBak);
                fichiers.Load(commande.ExecuteReader());
            }
            var parametres = new List<SqlParameter> { new SqlParameter("@nom", nomBase), new SqlParameter("@bak", cheminBak) };
            var deplacements = new List<string>();
            for (int i = 0; i < fichiers.Rows.Count; i++)
            {
                DataRow fichier = fichiers.Rows[i];
                // no file shows these file names; chosen
                string cible = (string)fichier["Type"] == "L"
                    ? Path.Combine(repertoireJournal, Path.GetFileName(cheminPhysique) + "_" + i + ".ldf")
                    : cheminPhysique + "_" + i + ".mdf";
                parametres.Add(new SqlParameter("@l" + i, fichier["LogicalName"]));
                parametres.Add(new SqlParameter("@f" + i, cible));
                deplacements.Add(", MOVE @l" + i + " TO @f" + i);
            }
            Executer("master", "RESTORE DATABASE @nom FROM DISK = @bak WITH REPLACE" + string.Concat(deplacements), false, parametres.ToArray());
        }

        public bool ExistFile(string chemin)
        {
            // no file shows on which machine; chosen: that of the service (the server's, when both run on one machine)
            return File.Exists(chemin);
        }
    }
}
