using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using System;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Moulinette;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Provides methods for adding, charging, and deleting the time spent by a content in each container type.
    /// </summary>
    public static class TempsPassageDAL1270
    {
        /// <summary>
        /// Adds the time spent in a container type to the database.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <param name="date">The date of the time spent.</param>
        /// <param name="typeContenant">The type of the container.</param>
        /// <param name="tempsPassage">The time spent.</param>
        /// <returns>A business result indicating the result of the operation.</returns>
        public static BusinessResult AjouterTempsPassage(Guid contenuId, DateTime date, String typeContenant, int tempsPassage)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(TempsPassageDAL1270)))
            {
                // This is a plain insert. If a row with the same content, date and container type
                // already exists, the insert may fail. ModifierAjouterTempsPassage updates that
                // row instead.
                String myReq = "INSERT INTO Cuverie.ContenuDescriptionTypeContenant (DomaineId, ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage) "
                             + "VALUES (@DOMAINEID, @CONTENUID, @DATE, @TYPECONTENANTID, @TEMPSPASSAGE)";

                using (DataAccessCommand selectCommand = session.CreateSqlCommand(myReq))
                {
                    selectCommand.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    selectCommand.SetParam("CONTENUID", contenuId);
                    selectCommand.SetParam("DATE", date);
                    selectCommand.SetParam("TYPECONTENANTID", typeContenant);
                    selectCommand.SetParam("TEMPSPASSAGE", tempsPassage);
                    selectCommand.ExecuteNonQuery();
                }

                // The session commits only when no error was recorded on the result. Otherwise the
                // insert is discarded when the session is disposed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charges the time spent in each container type for a specific content up to a specific date.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <param name="date">The date of the time spent.</param>
        /// <returns>A business result containing the list of time spent.</returns>
        public static BusinessResult<List<TempsPassage1270>> ChargerTempsPassageParContenuId(Guid contenuId, DateTime date)
        {
            BusinessResult<List<TempsPassage1270>> result = new BusinessResult<List<TempsPassage1270>>();
            result.Value = new List<TempsPassage1270>();

            using (var session = new GCDataAccessSession(result, typeof(TempsPassageDAL1270)))
            {
                // On récupère la dernière description du contenu antérieure ou égale à la date
                String myReq = "SELECT ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage FROM " +
                    " (SELECT ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage, " +
                                                " RANK() OVER (PARTITION BY ContenuId ORDER BY ContenuDescriptionDtCreation DESC) AS rang " +
                    "FROM Cuverie.ContenuDescriptionTypeContenant " +
                    "WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND ContenuDescriptionDtCreation <= @DATE) AS ContenuDesc " +
                    "WHERE contenuDesc.rang = 1";

                using (DataAccessCommand selectCommand = session.CreateSqlCommand(myReq))
                {
                    selectCommand.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    selectCommand.SetParam("CONTENUID", contenuId);
                    selectCommand.SetParam("DATE", date);

                    using (var reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TempsPassage1270 tempsPassage = new TempsPassage1270();
                            // The stored text must match a TypeContenantEnum1270 member name for
                            // the conversion to work.
                            tempsPassage.TypeContenant = EnumHelper.GetValueOfEnum<TypeContenantEnum1270>(reader.GetStringValue("TypeContenantId"));
                            tempsPassage.NbreJours = reader.GetValue<Int32>("TempsPassage");
                            result.Value.Add(tempsPassage);
                        }
                    }

                    // This read-only query still completes the session on success, so the session
                    // closes the same way as in the write methods.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Deletes the time spent in each container type for a specific content.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <returns>A business result indicating the result of the operation.</returns>
        public static BusinessResult SupprimerTempsPassageParContenuId(Guid contenuId)
        {
            BusinessResult result = new BusinessResult();

            // On supprime les temps de passage du contenu (pour pouvoir repartir sur une base saine pour le calcul)
            using (var session = new GCDataAccessSession(result, typeof(TempsPassageDAL1270)))
            {
                // All descriptions of the content are deleted, whatever their date or type. The
                // table is then rebuilt from scratch by later inserts.
                string req = @"DELETE FROM Cuverie.ContenuDescriptionTypeContenant " +
                         @"WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID";
                using (DataAccessCommand cmd = session.CreateSqlCommand(req))
                {
                    // The delete runs inside GCDataAccessSessionDelete, which receives the schema,
                    // table and content id of the rows being removed.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst1270.SchemaBDDGC.Cuverie, CommonCst1270.TablesGC.Cuverie.ContenuDescriptionTypeContenant, contenuId))
                    {
                        cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        cmd.SetParam("CONTENUID", contenuId);
                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }


        /// <summary>
        /// Modifies or adds the time spent in a container type for a specific content.
        /// </summary>
        /// <param name="contenuId">The identifier of the content.</param>
        /// <param name="date">The date of the time spent.</param>
        /// <param name="typeContenant">The type of the container.</param>
        /// <param name="tempsPassage">The time spent.</param>
        /// <returns>A business result indicating the result of the operation.</returns>
        public static BusinessResult ModifierAjouterTempsPassage(Guid contenuId, DateTime date, string typeContenant, int tempsPassage)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(TempsPassageDAL1270)))
            {
                // The update and the insert run as one batch. A row is inserted only when no
                // existing row matched the content, date and type (@@ROWCOUNT = 0). Calling this
                // twice with the same key updates the row rather than duplicating it.
                String myReq = @"UPDATE Cuverie.ContenuDescriptionTypeContenant
                                    SET  "
                              + "TempsPassage=@TEMPSPASSAGE "
                              + "WHERE DomaineId=@DOMAINEID AND ContenuId=@CONTENUID AND ContenuDescriptionDtCreation=@DATE AND TypeContenantId=@TYPECONTENANTID "
                              + "IF @@ROWCOUNT=0 "
                              + "BEGIN "
                              + "INSERT INTO Cuverie.ContenuDescriptionTypeContenant (DomaineId, ContenuId, ContenuDescriptionDtCreation, TypeContenantId, TempsPassage) "
                              + "VALUES (@DOMAINEID, @CONTENUID, @DATE, @TYPECONTENANTID, @TEMPSPASSAGE) "
                              + "END";

                using (DataAccessCommand selectCommand = session.CreateSqlCommand(myReq))
                {
                    selectCommand.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    selectCommand.SetParam("CONTENUID", contenuId);
                    selectCommand.SetParam("DATE", date);
                    selectCommand.SetParam("TYPECONTENANTID", typeContenant);
                    selectCommand.SetParam("TEMPSPASSAGE", tempsPassage);
                    selectCommand.ExecuteNonQuery();
                }

                // Nothing is committed unless the batch succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

    }


}
