/*
 * Stores and reads a number of days per content item and container type in the
 * Cuverie.ContenuDescriptionTypeContenant table, always restricted to the domain returned by
 * CVInfos.RenvoyerDomaineId. Each method opens its own GCDataAccessSession tied to a
 * BusinessResult, runs one parameterised SQL batch, calls Complete only while that result reports
 * success, and returns the result. Loading keeps only the rows with the latest creation date not
 * after a given date, deletion clears every row of a content item, and modification updates a
 * matching row or inserts one when none matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Traçabilite.DAL
{
    /// <summary>
    /// Holds no state, so the methods can be called in any order, each running in its own session.
    /// </summary>
    public static class TempsPassageDAL
    {
        #region Méthodes

        #region Alimentation BDD
        /// <summary>
        /// Ajouter le temps passage pour un contenu et un type de contenant donné.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <param name="date">Date</param>
        /// <param name="typeContenant">Type de contenant</param>
        /// <param name="tempsPassage">Temps de passage</param>
        public static BusinessResult AjouterTempsPassage( Guid contenuId, DateTime date, string typeContenant, int tempsPassage)
        {
            BusinessResult result = new BusinessResult();
            // The session is built around result, and the IsSuccess check after the command
            // decides whether the session is completed.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TempsPassageDAL)))
            {
                const string requete = "INSERT INTO Cuverie.ContenuDescriptionTypeContenant " +
                                       "(DomaineId, ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage) " +
                                       "VALUES (@DOMAINEID, @CONTENUID, @DATE, @TYPECONTENANTID, @TEMPSPASSAGE)";
                using (DataAccessCommand commmande = session.CreateSqlCommand(requete))
                {

                    // The domain comes from CVInfos rather than from the caller, so every row
                    // written here carries the current domain.
                    commmande.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    commmande.SetParam("CONTENUID", contenuId);
                    commmande.SetParam("DATE", date);
                    // The container type is passed as the string it arrives as; loading later
                    // converts the stored value to TypeContenantEnum.
                    commmande.SetParam("TYPECONTENANTID", typeContenant);
                    commmande.SetParam("TEMPSPASSAGE", tempsPassage);
                    commmande.ExecuteNonQuery();
                }

                // Complete is reached only when no failure has been recorded; otherwise the
                // session is disposed without it.
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        #endregion

        #region Chargement
        /// <summary>
        /// Charger la liste des temps de passage les plus récents par rapport à une date donnée et à un identifiant de contenu
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <param name="date">Date</param>
        /// <returns>Liste des temps de passage si succès</returns>
        public static BusinessResult<List<TempsPassage>> ChargerTempsPassageParContenuId(Guid contenuId, DateTime date)
        {
            BusinessResult<List<TempsPassage>> result = new BusinessResult<List<TempsPassage>>();
            // The list is created before querying, so a content item with no row at or before the
            // date yields an empty list rather than null.
            result.Value = new List<TempsPassage>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TempsPassageDAL)))
            {

                // Because ContenuId is filtered, the partition holds a single content item and
                // RANK gives 1 to every row sharing its latest date not after @DATE, so several
                // container types recorded at that date are all returned. For example, with rows
                // (day 1, cuve, 3), (day 5, cuve, 4) and (day 5, barrique, 10), a date of day 3
                // returns only the day 1 row, while day 10 returns both day 5 rows.
                const string requete = "SELECT ContenuId, ContenuDescriptionDtCreation, TypeContenantId, " +
                                       "TempsPassage FROM " +
                                       " (SELECT ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage, " +
                                       " RANK() OVER (PARTITION BY ContenuId ORDER BY ContenuDescriptionDtCreation DESC) AS rang " +
                                       "FROM Cuverie.ContenuDescriptionTypeContenant " +
                                       "WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND " +
                                       "ContenuDescriptionDtCreation <= @DATE) AS ContenuDesc " +
                                       "WHERE contenuDesc.rang = 1";
                using (DataAccessCommand commmande = session.CreateSqlCommand(requete))
                {
                    commmande.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    commmande.SetParam("CONTENUID", contenuId);
                    commmande.SetParam("DATE", date);
                    using (DataAccessReaderResult reader = commmande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only the container type and the day count are read; ContenuId and
                            // the creation date are selected but not mapped.
                            TempsPassage tempsPassage = new TempsPassage
                            {
                                TypeContenant = EnumHelper.GetValueOfEnum<TypeContenantEnum>(reader.GetStringValue("TypeContenantId")),
                                NbreJours = reader.GetValue<int>("TempsPassage")
                            };
                            result.Value.Add(tempsPassage);
                        }
                    }
                    if (result.IsSuccess)
                        session.Complete();
                }
                // Returning inside the using block still disposes the session on the way out.
                return result;
            }
        }
        #endregion

        #region Suppression
        /// <summary>
        /// Supprimer les temps de passage pour un contenuId donné
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <returns>Résultat de la suppression</returns>
        public static BusinessResult SupprimerTempsPassageParContenuId(Guid contenuId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TempsPassageDAL)))
            {
                // No date or container type is filtered, so every row of this content item in the
                // current domain is removed.
                const string requete = "DELETE FROM Cuverie.ContenuDescriptionTypeContenant WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID";
                using (DataAccessCommand commmande = session.CreateSqlCommand(requete))
                {
                    // The delete command is executed inside the scope of
                    // GCDataAccessSessionDelete, which is given the session, the command, the
                    // schema and table constants and the content identifier.
                    using (new GCDataAccessSessionDelete(session, commmande, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ContenuDescriptionTypeContenant, contenuId))
                    {
                        commmande.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        commmande.SetParam("CONTENUID", contenuId);
                        commmande.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion

        #region Modification
        /// <summary>
        /// Modifier les temps de passage
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <param name="date">Date</param>
        /// <param name="typeContenant">Type de contenant</param>
        /// <param name="tempsPassage">Nombre de jours passés</param>
        public static BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime date, string typeContenant, int tempsPassage)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TempsPassageDAL)))
            {
                // The UPDATE matches on domain, content, exact creation date and container type,
                // and @@ROWCOUNT is read right after it, so the INSERT runs only when no row
                // matched. For example, an existing (day 5, cuve) row has its day count
                // overwritten, while a date differing even in its time part adds a new row
                // instead.
                const string requete = "UPDATE Cuverie.ContenuDescriptionTypeContenant SET " +
                                       " TempsPassage=@TEMPSPASSAGE" +
                                       " WHERE DomaineId=@DOMAINEID AND ContenuId=@CONTENUID AND ContenuDescriptionDtCreation=@DATE " +
                                       "AND TypeContenantId=@TYPECONTENANTID " +
                                       "IF @@ROWCOUNT=0 BEGIN " +
                                       " INSERT INTO Cuverie.ContenuDescriptionTypeContenant " +
                                       "(DomaineId, ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage) " +
                                       "VALUES (@DOMAINEID, @CONTENUID, @DATE, @TYPECONTENANTID, @TEMPSPASSAGE) " +
                                       "END";
                // The update and the conditional insert travel as a single batch in one command,
                // so both run under the same session.
                using (DataAccessCommand commmande = session.CreateSqlCommand(requete))
                {

                    commmande.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    commmande.SetParam("CONTENUID", contenuId);
                    commmande.SetParam("DATE", date);
                    commmande.SetParam("TYPECONTENANTID", typeContenant);
                    commmande.SetParam("TEMPSPASSAGE", tempsPassage);
                    commmande.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }
        #endregion

        #endregion
    }
}
