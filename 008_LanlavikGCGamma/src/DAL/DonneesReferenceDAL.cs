/*
 * Provides read access to reference-data tables, each identified by a TypeDonneeReference, through
 * a lazily created shared instance. The concrete subclass is chosen once. An implementation is
 * loaded by reflection from an assembly in the application base directory, and the SQL Server one
 * is used when that yields nothing. ChargerListe and DonnerLibelle follow the same steps: open a
 * connection through the subclass, have the subclass build a command, and read the Code and
 * Libelle columns. Any exception raised after the connection is open becomes an error violation on
 * the supplied BusinessResult instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using Lanlavik.Data;

using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma.DAL
{
    public abstract class DonneesReferenceDAL
    {
        /// <summary>
        /// Cached result of DonnerDAL, set on the first read of Instance and reused after that.
        /// </summary>
        private static DonneesReferenceDAL _instance;
        public static DonneesReferenceDAL Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = DonnerDAL();
                }

                return _instance;
            }
        }
        /// <summary>
        /// Any exception while loading the assembly, creating the type or casting it is discarded.
        /// A null from CreateInstance, as when the type is not found, leads to the same fallback,
        /// so this always returns a non-null instance.
        /// </summary>
        private static DonneesReferenceDAL DonnerDAL()
        {
            DonneesReferenceDAL dal = null;
            try
            {
                dal = (DonneesReferenceDAL)Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "MySqlDAL.dll").CreateInstance("Zennoren.Gamma.DAL.MySqlDonneesReferenceDAL", true);
            }
            catch { }

            if (dal == null)
                dal = new SqlServerDonneesReferenceDAL();

            return dal;
        }

        /// <summary>
        /// Column names read from each result row. Subclass queries must alias their columns to
        /// match, as the SQL Server one does with "as Libelle".
        /// </summary>
        public string CHAMP_CODETABLE { get { return "CodeTable"; } }
        public string CHAMP_CODE { get { return "Code"; } }
        public string CHAMP_LIBELLE { get { return "Libelle"; } }

        #region Methodes Abstraites
        protected abstract IDbConnection CreerConnexion();
        protected abstract IDbCommand CreerCommand_ChargerListe(IDbConnection connexion, TypeDonneeReference typeDonnees);
        protected abstract IDbCommand CreerCommand_DonnerLibelle(IDbConnection connexion, TypeDonneeReference typeDonnees, string codeDonnee);
        #endregion

        /// <summary>
        /// Builds a code-to-label map for one table. A duplicate code makes Dictionary.Add throw,
        /// so the catch records an error and the returned map holds only the rows read before it.
        /// CreerConnexion runs outside the try, so a failure to open the connection propagates to
        /// the caller.
        /// </summary>
        public Dictionary<string, string> ChargerListe(TypeDonneeReference typeDonnees, BusinessResult br)
        {
            Dictionary<string, string> dico = new Dictionary<string, string>();
            using (IDbConnection connection = CreerConnexion())
            {
                try
                {
                    using (IDbCommand cmd = CreerCommand_ChargerListe(connection, typeDonnees))
                    {
                        IDataReader result = cmd.ExecuteReader();

                        while (result.Read())
                        {
                            string code = Common.DAL.LectureEtConversionDonnees.LitDataReader<string>(result, CHAMP_CODE, string.Empty);
                            string libelle = Common.DAL.LectureEtConversionDonnees.LitDataReader<string>(result, CHAMP_LIBELLE, string.Empty);

                            dico.Add(code, libelle);
                        }
                    }
                }
                catch (Exception ex)
                {
                    br.Violations.Add(Common.BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.ERREUR, ex.Message);
                }
            }

            return dico;
        }

        /// <summary>
        /// Returns the label of the first matching row only, or string.Empty when no row matches or
        /// the query fails.
        /// </summary>
        public string DonnerLibelle(TypeDonneeReference typeDonnees, string codeDonnee, BusinessResult br)
        {
            string resultat = string.Empty;

            using (IDbConnection connection = CreerConnexion())
            {
                try
                {
                    using (IDbCommand cmd = CreerCommand_DonnerLibelle(connection, typeDonnees, codeDonnee))
                    {
                        IDataReader result = cmd.ExecuteReader();

                        if (result.Read())
                            resultat = Common.DAL.LectureEtConversionDonnees.LitDataReader<string>(result, CHAMP_LIBELLE, string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    br.Violations.Add(Common.BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.ERREUR, ex.Message);
                }
            }

            return resultat;
        }
    }
}
