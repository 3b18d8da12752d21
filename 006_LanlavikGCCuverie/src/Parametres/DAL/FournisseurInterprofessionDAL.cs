/*
 * Stores, for the current domain, the interprofession number of each third party (TiersId) in
 * Cuverie.FournisseurInterprofession. Every statement filters on or inserts the domain returned by
 * GCService.RenvoyerDomaine, so each domain sees only its own rows. Reads map rows through
 * AlimenterFournisseurInterprofession. Saving first tries an UPDATE and inserts only if no row was
 * affected, filling both commands through RenseignerParametresSQLFournisseurInterprofession.
 * Deletion, for one third party or for the whole domain, runs inside a GCDataAccessSessionDelete.
 * Each method opens its own GCDataAccessSession and completes it only when its BusinessResult is
 * still successful.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Méthodes permettant de communiquer avec la couche DAL et les entités FournisseurInterprofession
    /// </summary>
    public static class FournisseurInterprofessionDAL
    {
        /// <summary>
        /// Méthode permettant de récupérer les fournisseurs interprofessions
        /// </summary>
        /// <returns>liste des fournisseurs interprofessions</returns>
        public static BusinessResult<List<FournisseurInterprofession>> ChargerListeFournisseurInterprofession()
        {
            BusinessResult<List<FournisseurInterprofession>> results = new BusinessResult<List<FournisseurInterprofession>>();
            // The list is created before the session opens, so callers get an empty list, not
            // null, when no row exists or the read fails.
            results.Value = new List<FournisseurInterprofession>();

            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(FournisseurInterprofessionDAL)))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT [TiersId], [NumeroInterprofession]");
                sql.Append(" FROM [Cuverie].[FournisseurInterprofession]");
                sql.Append(" WHERE [DomaineId] = @DomaineId");

                using (DataAccessCommand sqlCmd = sqlSession.CreateSqlCommand(sql.ToString()))
                {
                    // Filtering on the domain keeps other domains' interprofession numbers out of
                    // the list.
                    sqlCmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult r = sqlCmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            FournisseurInterprofession unFournisseurInterprofession = 
                                new FournisseurInterprofession();
                            // The row is copied into a fresh object before it is added, so each
                            // list entry is a separate instance.
                            AlimenterFournisseurInterprofession(r, unFournisseurInterprofession);
                            results.Value.Add(unFournisseurInterprofession);
                        }
                    }
                }
                if (results.IsSuccess)
                    sqlSession.Complete();
            }
            return results;
        }
        /// <summary>
        /// Méthode permettant de récupérer le fournisseur interprofession du tiersId
        /// </summary>
        /// <param name="tiersId">tiersId</param>
        /// <returns>fournisseurInterprofession</returns>
        public static BusinessResult<FournisseurInterprofession> ChargerFournisseurInterprofession(Guid tiersId)
        {
            BusinessResult<FournisseurInterprofession> results = new BusinessResult<FournisseurInterprofession>();
            // Value starts as a new, unfilled object, so when the third party has no row the
            // caller receives that object rather than null.
            results.Value = new FournisseurInterprofession();

            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(FournisseurInterprofessionDAL)))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT [TiersId], [NumeroInterprofession]");
                sql.Append(" FROM [Cuverie].[FournisseurInterprofession]");
                sql.Append(" WHERE [DomaineId] = @DomaineId AND [TiersId]=@TiersId");

                using (DataAccessCommand sqlCmd = sqlSession.CreateSqlCommand(sql.ToString()))
                {
                    sqlCmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    sqlCmd.SetParam("@TiersId", tiersId);

                    using (DataAccessReaderResult r = sqlCmd.ExecuteReader())
                    {
                        // If several rows matched, each pass replaces Value, so the last row read
                        // is the one returned.
                        while (r.Read())
                        {
                            FournisseurInterprofession unFournisseurInterprofession = 
                                new FournisseurInterprofession();
                            AlimenterFournisseurInterprofession(r, unFournisseurInterprofession);
                            results.Value = unFournisseurInterprofession;
                        }
                    }
                }
                if (results.IsSuccess)
                    sqlSession.Complete();
            }
            return results;
        }
        /// <summary>
        /// Méthode permettant de supprimer le fournisseurs interprofession du tiersId
        /// </summary>
        /// <param name="tiersId">tiersId</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerFournisseurInterprofession(Guid tiersId)
        {
            BusinessResult results = new BusinessResult();

            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM [Cuverie].[FournisseurInterprofession] ");
            sql.Append("WHERE [DomaineId] = @DomaineId AND [TiersId]=@TiersId  ");
            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(FournisseurInterprofessionDAL)))
            {
                using (DataAccessCommand sqlCmd = sqlSession.CreateSqlCommand(sql.ToString()))
                {
                    // The delete helper gets only the session and the command here; it is disposed
                    // right after the statement has run.
                    using (new GCDataAccessSessionDelete(sqlSession, sqlCmd))
                    {
                        sqlCmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        sqlCmd.SetParam("@TiersId", tiersId);
                        // Deleting a third party that has no row affects nothing and still returns
                        // a successful result.
                        sqlCmd.ExecuteNonQuery();                        
                    }
                }
                if (results.IsSuccess)
                    sqlSession.Complete();
            }
            return results;
        }
        /// <summary>
        /// Méthode permettant de supprimer les fournisseurs interprofession
        /// </summary>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerFournisseursInterprofessions()
        {
            // Removes every interprofession number of the current domain in one statement,
            // whatever the third party.
            BusinessResult results = new BusinessResult();

            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM [Cuverie].[FournisseurInterprofession]");
            sql.Append(" WHERE [DomaineId] = @DomaineId");

            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(FournisseurInterprofessionDAL)))
            {
                using (DataAccessCommand sqlCmd = sqlSession.CreateSqlCommand(sql.ToString()))
                {
                    using (new GCDataAccessSessionDelete(sqlSession, sqlCmd))
                    {
                        sqlCmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        sqlCmd.ExecuteNonQuery();
                    }
                }
                if (results.IsSuccess)
                    sqlSession.Complete();
            }
            return results;
        }

        /// <summary>
        /// Méthode permettant d'ajouter ou de modifier un fournisseur interprofession
        /// </summary>
        /// <param name="unFournisseurInterprofession">unFournisseurInterprofession</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult EnregistreFournisseurInterprofession(FournisseurInterprofession unFournisseurInterprofession)
        {
            BusinessResult results = new BusinessResult();
            // Holds the UPDATE's affected row count; it decides whether the INSERT below runs.
            int nbRowsAffected;
            using (GCDataAccessSession sqlSession = 
                   new GCDataAccessSession(results, typeof (FournisseurInterprofessionDAL)))
            {
                // UPDATE dans table Cuverie.FournisseurInterprofession 
                using (DataAccessCommand sqlCmd = sqlSession
                    .CreateSqlCommand(
                    " UPDATE [Cuverie].[FournisseurInterprofession] " +
                    "SET [TiersId]=@TiersId, [NumeroInterprofession]=@NumInterprofession " +
                    "WHERE [DomaineId]=@DomaineId AND [TiersId]=@TiersId"))
                {
                    // The same helper fills DomaineId, TiersId and NumInterprofession for both the
                    // UPDATE and the INSERT. The UPDATE writes TiersId back to the value it
                    // already matched on, so in effect only the number changes.
                    RenseignerParametresSQLFournisseurInterprofession(
                        sqlCmd.Parameters, unFournisseurInterprofession);
                    // CommandResult is the count read back from the UPDATE; for example, saving a
                    // third party that already has a row gives 1 and the INSERT is skipped, while
                    // a new third party gives 0 and a row is inserted.
                    nbRowsAffected = sqlCmd.ExecuteNonQuery().CommandResult;
                }
                // si pas d'UPDATE INSERT
                if (nbRowsAffected == 0)
                {
                    // INSERT dans table Cuverie.FournisseurInterprofession
                    using (DataAccessCommand sqlCmd = sqlSession
                        .CreateSqlCommand(
                        " INSERT INTO [Cuverie].[FournisseurInterprofession] " +
                        "([DomaineId], [TiersId], [NumeroInterprofession]) " +
                        "VALUES (@DomaineId, @TiersId, @NumInterprofession)"))
                    {
                        // The INSERT uses a new command, so its parameters must be filled again;
                        // the parameters of the UPDATE command are not carried over.
                        RenseignerParametresSQLFournisseurInterprofession(
                            sqlCmd.Parameters, unFournisseurInterprofession);
                        sqlCmd.ExecuteNonQuery();
                    }
                }
                // Both statements run in the same session, so Complete is reached for the update
                // and for the insert only when results has stayed successful.
                if (results.IsSuccess)
                    sqlSession.Complete();
            }
            return results;
        }
        /// <summary>
        /// Méthode permettant d'alimenter un fournisseurInterprofession
        /// </summary>
        /// <param name="dataReader">data</param>
        /// <param name="fournisseurInterprofession">fournisseurInterprofession</param>
        private static void AlimenterFournisseurInterprofession(
            DataAccessReaderResult dataReader, FournisseurInterprofession fournisseurInterprofession)
        {
            // Copies the two columns into the given object, passing Guid.Empty and string.Empty as
            // the defaults for TiersId and NumeroInterprofession.
            fournisseurInterprofession.TiersId = 
                LectureEtConversionDonnees.LitDataReader(dataReader, "TiersId", Guid.Empty);
            fournisseurInterprofession.NumInterprofession = 
                LectureEtConversionDonnees.LitDataReader(dataReader, "NumeroInterprofession", string.Empty);
        }

        /// <summary>
        /// Méthode permettant d'initialiser les paramètres SQL pour le fournisseur interprofession
        /// </summary>
        /// <param name="parameters">parameters</param>
        /// <param name="fournisseurInterprofession">fournisseurInterprofession</param>
        private static void RenseignerParametresSQLFournisseurInterprofession(
            IDataParameterCollection parameters, FournisseurInterprofession fournisseurInterprofession)
        {
            // The parameter names from ParametresSQLCommun and ParametresSQLParametres must match
            // @DomaineId, @TiersId and @NumInterprofession in both statements of
            // EnregistreFournisseurInterprofession, or the commands will lack a value.
            parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.FournisseurInterprofession.TiersId.ParameterName, fournisseurInterprofession.TiersId));
            parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.FournisseurInterprofession.NumInterprofession.ParameterName, fournisseurInterprofession.NumInterprofession));
        }
    }
}
