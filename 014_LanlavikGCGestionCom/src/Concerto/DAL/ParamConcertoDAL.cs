/*
 * Loads, saves and increments the Concerto parameter row of the current domain in
 * GCGestCom.ParamConcerto. The SQL is built with string.Format from the CHAMP_ column-name
 * constants and from the parameter names held by ParametresSQLCommun and ParametresSQLConcerto.
 * The name written into the SQL text and the name given to the bound parameter therefore come from
 * the same property. Each public method opens its own GCDataAccessSession on the caller's
 * BusinessResult and completes it only if that result still reports success. Sauver updates the
 * row and falls back to an insert when nothing was updated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq.Expressions;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Concerto.DAL
{
    /// <summary>
    /// All column names used by this class live in the CHAMP_ fields. They feed both the generated
    /// SQL and the reader lookups in ValoriserParamConcerto, so a column rename is made once here.
    /// </summary>
    public static class ParamConcertoDAL
    {
        #region Constantes

        /// <summary>
        /// Identifiant.
        /// </summary>
        public static readonly string CHAMP_ID = "Id";

        /// <summary>
        /// NrRessortissant.
        /// </summary>
        public static readonly string CHAMP_NRRESSORTISSANT = "NrRessortissant";

        /// <summary>
        /// Operateur.
        /// </summary>
        public static readonly string CHAMP_OPERATEUR = "Operateur";

        /// <summary>
        /// Certificat.
        /// </summary>
        public static readonly string CHAMP_CERTIFICAT = "Certificat";

        /// <summary>
        /// Compteur.
        /// </summary>
        public static readonly string CHAMP_COMPTEUR = "Compteur";

        /// <summary>
        /// Domaine Id.
        /// </summary>
        public static readonly string CHAMP_DOMAINEID = "DomaineId";

        #endregion

        #region Public

        /// <summary>
        /// Charger les paramètres Concerto.
        /// </summary>
        /// <param name="br">BusinessResult.</param>
        /// <returns>Paramètres Concerto</returns>
        public static ParamConcerto Charger(BusinessResult br)
        {
            // Stays null when the domain has no row, so callers must handle a null return as well
            // as an unsuccessful br.
            ParamConcerto retour = null;

            using (GCDataAccessSession gcDataAccess = new GCDataAccessSession(br, typeof(ParamConcertoDAL)))
            {
                // Requête SQL de chargement
                string strReq = DonnerRequeteSelection() +
                                string.Format(CultureInfo.InvariantCulture, " WHERE {0}={1} ",
                                    CHAMP_DOMAINEID, Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName);

                using (DataAccessCommand sqlComd = gcDataAccess.CreateSqlCommand(strReq))
                {
                    // The domain id is bound as an int under the same parameter name that was
                    // written into the WHERE clause above.
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter<int>(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult reader = sqlComd.ExecuteReader())
                    {
                        // The selection query uses TOP 1, so at most one row comes back; with no
                        // row, nothing is mapped.
                        if (reader.Read())
                        {
                            retour = ValoriserParamConcerto(reader);
                        }
                    }
                }

                //Valider la transaction ssi tout c'est bien passé jusqu'ici.
                if (br.IsSuccess)
                {
                    gcDataAccess.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Sauver les paramètres Concerto.
        /// </summary>
        /// <param name="paramConcerto">Paramètres Concerto à sauver.</param>
        /// <param name="br">BusinessResult.</param>
        /// <returns>True s'il y a succès.</returns>
        public static bool Sauver(ParamConcerto paramConcerto, BusinessResult br)
        {
            bool retour = false;

            using (GCDataAccessSession gcDataAccess = new GCDataAccessSession(br, typeof(ParamConcertoDAL)))
            {
                // Requête SQL de sauvegarde
                string strReq = DonnerRequeteUpdate() +
                                string.Format(CultureInfo.InvariantCulture, " WHERE {0}={1} AND {2}={3}", CHAMP_DOMAINEID, Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CHAMP_ID, ParametresSQLConcerto.ParamConcerto.Id.ParameterName) +
                                " IF @@ROWCOUNT=0 " +
                                " BEGIN " +
                                DonnerRequeteInsert() +
                                " END ";

                using (DataAccessCommand sqlComd = gcDataAccess.CreateSqlCommand(strReq))
                {
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLConcerto.ParamConcerto.Id.ParameterName, paramConcerto.Id));
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLConcerto.ParamConcerto.NrRessortissant.ParameterName, paramConcerto.NrRessortissant));
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLConcerto.ParamConcerto.Operateur.ParameterName, paramConcerto.Operateur));
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLConcerto.ParamConcerto.Certificat.ParameterName, paramConcerto.Certificat));
                    // Compteur is written by both the update and the insert, so saving replaces
                    // the stored counter with the value held by paramConcerto. An object loaded
                    // before a later IncrementerEtRenvoyerCompteur call still carries the older
                    // value.
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter<int>(ParametresSQLConcerto.ParamConcerto.Compteur.ParameterName, paramConcerto.Compteur));
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter<int>(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    // The method returns true when CommandResult is above zero, whichever of the
                    // update or the fallback insert affected the row.
                    retour = sqlComd.ExecuteNonQuery().CommandResult > 0;
                }

                //Valider la transaction ssi tout c'est bien passé jusqu'ici.
                if (br.IsSuccess)
                {
                    gcDataAccess.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Incrémente le compteur de 1 et le renvoi.
        /// </summary>
        /// <param name="id">Id du paramètre pour filtrer.</param>
        /// <param name="br">GBusinessResult</param>
        /// <returns>Renvoi le nouveau compteur.</returns>
        public static int IncrementerEtRenvoyerCompteur(Guid id, BusinessResult br)
        {
            // The method returns 0 when no row of the domain has this id, because the SELECT then
            // yields no row. Example: a stored Compteur of 41 is updated to 42, and 42 is
            // returned.
            int retour = 0;

            using (GCDataAccessSession gcDataAccess = new GCDataAccessSession(br, typeof(ParamConcertoDAL)))
            {
                // Requête SQL de sauvegarde
                string strReq = string.Format(CultureInfo.InvariantCulture,
                    "UPDATE GCGestCom.ParamConcerto SET {0}={0}+1 " +
                    "WHERE {1}={2} AND {3}={4};" +
                    "SELECT {0} FROM GCGestCom.ParamConcerto " +
                    "WHERE {1}={2} AND {3}={4};",
                    CHAMP_COMPTEUR, CHAMP_DOMAINEID, Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CHAMP_ID, ParametresSQLConcerto.ParamConcerto.Id.ParameterName);
                     
                using (DataAccessCommand sqlComd = gcDataAccess.CreateSqlCommand(strReq))
                {
                    sqlComd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLConcerto.ParamConcerto.Id.ParameterName, id));
                    sqlComd.SetParam(Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = sqlComd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The counter is read by column name, with 0 passed as the default
                            // value.
                            retour = LectureEtConversionDonnees.LitDataReader<int>(reader, CHAMP_COMPTEUR, 0);
                        }
                    }
                }

                //Valider la transaction ssi tout c'est bien passé jusqu'ici.
                if (br.IsSuccess)
                {
                    gcDataAccess.Complete();
                }
            }

            return retour;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Donner requête de sélection du paramètre Concerto.
        /// </summary>
        /// <returns>Requête.</returns>
        public static string DonnerRequeteSelection()
        {
            // The query has no WHERE clause; Charger appends the domain filter. TOP 1 limits the
            // read to a single row.
            return string.Format(CultureInfo.InvariantCulture,
                "SELECT TOP 1 {0},{1},{2},{3},{4} FROM GCGestCom.ParamConcerto",
                CHAMP_ID, CHAMP_NRRESSORTISSANT, CHAMP_OPERATEUR, CHAMP_CERTIFICAT, CHAMP_COMPTEUR);
        }

        /// <summary>
        /// Donner requête Update du paramètre Concerto.
        /// </summary>
        /// <returns>Requête.</returns>
        public static string DonnerRequeteUpdate()
        {
            // The query has no WHERE clause; Sauver appends the domain and Id filter. It sets the
            // four data columns, including Compteur, and leaves Id and DomaineId unchanged.
            return string.Format(CultureInfo.InvariantCulture,
                "UPDATE GCGestCom.ParamConcerto SET {0}={1}, {2}={3}, {4}={5}, {6}={7}",
                CHAMP_NRRESSORTISSANT, ParametresSQLConcerto.ParamConcerto.NrRessortissant.ParameterName, CHAMP_OPERATEUR, ParametresSQLConcerto.ParamConcerto.Operateur.ParameterName,
                CHAMP_CERTIFICAT, ParametresSQLConcerto.ParamConcerto.Certificat.ParameterName, CHAMP_COMPTEUR, ParametresSQLConcerto.ParamConcerto.Compteur.ParameterName);
        }

        /// <summary>
        /// Donner requête Insert du paramètre Concerto.
        /// </summary>
        /// <returns>Requête.</returns>
        public static string DonnerRequeteInsert()
        {
            // Placeholders alternate: even indexes are column names and odd indexes the matching
            // parameter names. For example, {0} is Id with its parameter in {1}, and {10} is
            // DomaineId with the shared domain parameter in {11}. The column list and the VALUES
            // list must keep the same order.
            return
                string.Format(CultureInfo.InvariantCulture,
                    "INSERT INTO GCGestCom.ParamConcerto({0},{2},{4},{6},{8},{10}) VALUES({1},{3},{5},{7},{9},{11})",
                    CHAMP_ID, ParametresSQLConcerto.ParamConcerto.Id.ParameterName, CHAMP_NRRESSORTISSANT, ParametresSQLConcerto.ParamConcerto.NrRessortissant.ParameterName,
                        CHAMP_OPERATEUR, ParametresSQLConcerto.ParamConcerto.Operateur.ParameterName, CHAMP_CERTIFICAT, ParametresSQLConcerto.ParamConcerto.Certificat.ParameterName,
                        CHAMP_COMPTEUR, ParametresSQLConcerto.ParamConcerto.Compteur.ParameterName, CHAMP_DOMAINEID, Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName);
        }

        /// <summary>
        /// Alimenter un paramètre concerto avec le résultat d'un data reader.
        /// </summary>
        /// <param name="reader">Résultat de la reqête</param>
        /// <returns>Paramètre Concerto, rempli avec les valeurs contenues dans le résultat d'un data reader.</returns>
        public static ParamConcerto ValoriserParamConcerto(IDataRecord reader)
        {
             // Each column is read by name with a default passed in: Guid.Empty for Id,
             // string.Empty for the three texts and 0 for Compteur. Because the method takes an
             // IDataRecord, Charger passes its reader straight in while it is positioned on the
             // row.
             return new ParamConcerto
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, CHAMP_ID, Guid.Empty),
                NrRessortissant = LectureEtConversionDonnees.LitDataReader<string>(reader, CHAMP_NRRESSORTISSANT, string.Empty),
                Operateur = LectureEtConversionDonnees.LitDataReader<string>(reader, CHAMP_OPERATEUR, string.Empty),
                Certificat = LectureEtConversionDonnees.LitDataReader<string>(reader, CHAMP_CERTIFICAT, string.Empty),
                Compteur = LectureEtConversionDonnees.LitDataReader<int>(reader, CHAMP_COMPTEUR, 0)
            };
        }

        #endregion
    }
}
