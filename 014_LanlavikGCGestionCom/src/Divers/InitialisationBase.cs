// Missing from the first commit, written from its caller (InitialisationService) and InitialisationInformation: the
// initialisation of a dossier's database, one subclass per software. The files are read first; then the SQL scripts of
// CheminScriptSQL run on NomBDD and the tables that the data file lists, with the reference tables of the resource DLLs,
// are written into it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Initialisation de la base d'un dossier.
    /// </summary>
    public abstract class InitialisationBase
    {
        /// <summary>L'initialisation, puis les périmètres passés au domaine de l'appel ; aucun collaborateur n'y est créé (valeur nulle).</summary>
        public BusinessResult<Guid?> InitialiserBase(InitialisationInformation initialisationInformation)
        {
            BusinessResult<Guid?> br = new BusinessResult<Guid?>();
            br.Merge(InitialiserBasePourTU(initialisationInformation));
            if (br.IsSuccess)
            {
                br.Merge(InitialisationBaseDAL.MiseAJourDomainePerimetre());
            }
            return br;
        }

        /// <summary>Les scripts, les tables du fichier de données et les tables de référence des DLL, sur la base NomBDD.</summary>
        public BusinessResult InitialiserBasePourTU(InitialisationInformation initialisationInformation)
        {
            Requires.NotNull(initialisationInformation, "initialisationInformation");
            BusinessResult br = new BusinessResult();
            List<string> scripts = LireScripts(initialisationInformation.CheminScriptSQL);
            List<KeyValuePair<string, DataTable>> tables = LireTablesAImporter(initialisationInformation.CheminFichierAImporter, br);
            List<KeyValuePair<string, DataTable>> tablesReference = LireTablesReference(initialisationInformation.CheminsDLLRessource, br);
            if (!br.IsSuccess)
            {
                return br;
            }
            try
            {
                SqlHelper sqlHelper = new SqlHelper();
                scripts.ForEach(script => sqlHelper.ExecuteScriptStream(script, initialisationInformation.NomBDD));
                using (Connect connect = new Connect(initialisationInformation.NomBDD))
                {
                    using (GCDataAccessSession session = new GCDataAccessSession(connect, br, GetType()))
                    {
                        tables.ForEach(table => Ecrire(session, table, false));
                        tablesReference.ForEach(table => Ecrire(session, table, true));
                        if (br.IsSuccess)
                        {
                            session.Complete();
                        }
                    }
                }
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, e.Message);
            }
            catch (SqlException e)
            {
                GcSqlExceptionHandler.Analyze(GetType(), e, br);
            }
            return br;
        }

        /// <summary>Remplace, dans la base de l'appel, les tables de référence livrées dans les DLL.</summary>
        public static void ActualiserDonneesDeReference(List<string> listeDll, out BusinessResult businessResult)
        {
            BusinessResult br = new BusinessResult();
            businessResult = br;
            List<KeyValuePair<string, DataTable>> tablesReference = LireTablesReference(listeDll, br);
            if (!br.IsSuccess)
            {
                return;
            }
            try
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InitialisationBase)))
                {
                    tablesReference.ForEach(table => Ecrire(session, table, true));
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            catch (SqlException e)
            {
                GcSqlExceptionHandler.Analyze(typeof(InitialisationBase), e, br);
            }
        }

        /// <summary>Les scripts SQL du répertoire, dans l'ordre de leurs noms.</summary>
        private static List<string> LireScripts(string cheminScripts)
        {
            // no file shows the scripts' names; chosen: every .sql file of the folder
            return string.IsNullOrEmpty(cheminScripts) || !Directory.Exists(cheminScripts)
                ? new List<string>()
                : Directory.GetFiles(cheminScripts, "*.sql").OrderBy(f => f, StringComparer.Ordinal).Select(File.ReadAllText).ToList();
        }

        /// <summary>
        /// Les tables que liste le fichier de données (optionnel) : une par ligne, "Schema.Table", ses lignes dans le fichier
        /// XML (DataSet) de ce nom à côté de lui.
        /// </summary>
        private static List<KeyValuePair<string, DataTable>> LireTablesAImporter(string cheminFichier, BusinessResult br)
        {
            // no file shows this format; chosen
            var tables = new List<KeyValuePair<string, DataTable>>();
            if (string.IsNullOrEmpty(cheminFichier) || !File.Exists(cheminFichier))
            {
                return tables;
            }
            foreach (string nomTable in File.ReadAllLines(cheminFichier).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                string cheminXml = Path.Combine(Path.GetDirectoryName(cheminFichier), nomTable + ".xml");
                if (!File.Exists(cheminXml))
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Initialisation.FileDataManagerErrors, BusinessViolationLevel.Error, "Fichier introuvable : " + cheminXml);
                    continue;
                }
                DataSet donnees = new DataSet();
                donnees.ReadXml(cheminXml);
                tables.AddRange(donnees.Tables.Cast<DataTable>().Select(t => new KeyValuePair<string, DataTable>(nomTable, t)));
            }
            return tables;
        }

        /// <summary>Les tables de référence des DLL : chaque ressource .xml est un DataSet dont les tables portent le nom "Schema.Table".</summary>
        private static List<KeyValuePair<string, DataTable>> LireTablesReference(List<string> listeDll, BusinessResult br)
        {
            // no file shows this format; chosen
            var tables = new List<KeyValuePair<string, DataTable>>();
            foreach (string dll in listeDll ?? new List<string>())
            {
                if (!File.Exists(dll))
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Initialisation.FileDataManagerErrors, BusinessViolationLevel.Error, "Fichier introuvable : " + dll);
                    continue;
                }
                Assembly assemblage = Assembly.LoadFrom(dll);
                foreach (string ressource in assemblage.GetManifestResourceNames().Where(r => r.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
                {
                    DataSet donnees = new DataSet();
                    using (Stream flux = assemblage.GetManifestResourceStream(ressource))
                    {
                        donnees.ReadXml(flux);
                    }
                    tables.AddRange(donnees.Tables.Cast<DataTable>().Select(t => new KeyValuePair<string, DataTable>(t.TableName, t)));
                }
            }
            return tables;
        }

        /// <summary>Écrit les lignes dans la table nommée (vidée d'abord pour une table de référence), valeurs en paramètres.</summary>
        private static void Ecrire(GCDataAccessSession session, KeyValuePair<string, DataTable> table, bool remplacer)
        {
            string cible = string.Join(".", table.Key.Split('.').Select(Crochets));
            if (remplacer)
            {
                using (DataAccessCommand cmde = session.CreateSqlCommand("DELETE FROM " + cible))
                {
                    cmde.ExecuteNonQuery();
                }
            }
            DataColumn[] colonnes = table.Value.Columns.Cast<DataColumn>().ToArray();
            string requete = "INSERT INTO " + cible + " (" + string.Join(", ", colonnes.Select(c => Crochets(c.ColumnName)))
                + ") VALUES (" + string.Join(", ", colonnes.Select(c => "@p" + c.Ordinal)) + ")";
            foreach (DataRow ligne in table.Value.Rows)
            {
                using (DataAccessCommand cmde = session.CreateSqlCommand(requete))
                {
                    foreach (DataColumn colonne in colonnes)
                    {
                        cmde.SetParam("@p" + colonne.Ordinal, ligne[colonne]);
                    }
                    cmde.ExecuteNonQuery();
                }
            }
        }

        private static string Crochets(string nom)
        {
            return "[" + nom.Replace("]", "]]") + "]";
        }
    }

    /// <summary>Initialisation de la gestion commerciale (ERP).</summary>
    public class InitialisationIsaFact : InitialisationBase
    {
    }

    /// <summary>Initialisation de la gestion viticole (ERP vin, ERP cave).</summary>
    public class InitialisationIsaVigne : InitialisationBase
    {
    }

    /// <summary>Initialisation de l'ETA.</summary>
    public class InitialisationIsaETA : InitialisationBase
    {
    }

    /// <summary>Initialisation du TPV autonome.</summary>
    public class InitialisationTPVAutonome : InitialisationBase
    {
    }

    /// <summary>Initialisation de la cuverie.</summary>
    public class InitialisationCuve : InitialisationBase
    {
    }
}
