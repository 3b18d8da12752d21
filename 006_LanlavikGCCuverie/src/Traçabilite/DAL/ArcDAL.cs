/*
 * Stores and reads traceability arcs, which are rows of Cuverie.Arc linking a child content
 * (FilsId) to a parent content (PereId) with a quantity, a unit and a movement id. Each public
 * method opens its own GCDataAccessSession on the given BusinessResult and binds its values
 * through SqlParameterHelper. It calls Complete only while that result still reports success, so
 * an error recorded during execution leaves the session uncompleted. Both deletions run inside a
 * GCDataAccessSessionDelete scope built on the same session and command. Reading maps reader rows
 * to Arc, and one lookup returns the REMPL or APPOR parent of a child content.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.Cuverie.Traçabilite.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour les arcs
    /// </summary>
    public static class ArcDAL
    {
        /// <summary>
        /// Ajoute un arc en BDD
        /// </summary>
        /// <param name="arc">arc à ajouter</param>
        /// <param name="br">Résultat de la commande</param>
        public static void AjouterArc(Arc arc, BusinessResult br)
        {
            // The placeholders here must match the ParameterName values bound below, since each
            // value is bound by name through the parameter definitions.
            const string queryInsertArc = "INSERT INTO Cuverie.Arc(FilsId, PereId, GroupeContenuFilsId, GroupeContenuPereId, DomaineId, UniteId, Quantite, MvtId) " +
                                                              "VALUES (@FILSID, @PEREID, @GROUPECONTENUFILSID, @GROUPECONTENUPEREID, @DOMAINEID, @UNITEID, @QUANTITE, @MVTID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ArcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryInsertArc))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.FilsId.ParameterName, arc.FilsId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, arc.PereId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuFilsId.ParameterName, arc.GroupeContenuFilsId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuPereId.ParameterName, arc.GroupeContenuPereId));
                    // DomaineId comes from CVInfos.RenvoyerDomaineId() rather than from the arc,
                    // so the row is always written under the current domain.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.UniteId.ParameterName, arc.UniteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.Quantite.ParameterName, (decimal?)arc.Quantite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.MvtId.ParameterName, arc.MvtId));

                    command.ExecuteNonQuery();
                }

                // Completion is skipped when br already holds a failure, for example one recorded
                // by ExecuteNonQuery, so the insert is not confirmed in that case.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie un arc en BDD
        /// </summary>
        /// <param name="arc">arc à modifier</param>
        /// <param name="br">result</param>
        public static bool ModifierArc(Arc arc, BusinessResult br)
        {
            bool result = false;

            // Rows are matched on the current domain plus the FilsId/PereId pair, and only
            // Quantite and UniteId change. MvtId and the two group ids stay as stored, and every
            // row sharing that pair in the domain is updated.
            const string queryUpdateArc =   @"UPDATE Cuverie.Arc
                                            SET Quantite = @QUANTITE, UniteId = @UNITEID
                                            WHERE DomaineId = @DOMAINEID AND FilsId = @FILSID AND PereId = @PEREID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ArcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryUpdateArc))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.FilsId.ParameterName, arc.FilsId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, arc.PereId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.UniteId.ParameterName, arc.UniteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.Quantite.ParameterName, (decimal?)arc.Quantite));

                    // The method returns true only when at least one row was affected. An arc with
                    // no matching FilsId/PereId in the current domain gives 0 rows and false.
                    result = command.ExecuteNonQuery().CommandResult > 0;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les arcs d'un mouvement en BDD
        /// </summary>
        /// <param name="mvtId">id du mouvement dont les arcs sont à supprimer</param>
        /// <param name="br">Résultat de la commande</param>
        public static void SupprimerArcsParMouvementId(Guid mvtId, BusinessResult br)
        {
            // The filter uses MvtId alone, so every arc written for that movement is removed.
            // Finding no matching row is not reported separately.
            const string queryDeleteArc = @"DELETE FROM Cuverie.Arc 
                                            WHERE (MvtId = @MVTID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ArcDAL)))
            {
                // The stacked usings dispose in reverse order, so the GCDataAccessSessionDelete
                // scope, which is given the Cuverie schema, the Arc table and the id, is disposed
                // after the delete has run and before the command.
                using (DataAccessCommand command = session.CreateSqlCommand(queryDeleteArc))
                using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.Cuverie, TablesGC.Cuverie.Arc, mvtId))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.MvtId.ParameterName, mvtId));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime les arcs d'un contenu remplissage en BDD
        /// </summary>
        /// <param name="contenuRemplissageId">id du contenu remplissage dont les arcs sont à supprimer</param>
        /// <param name="br">Résultat de la commande</param>
        public static void SupprimerArcsRemplissageLotsVendangesParContenuRemplissageId(Guid contenuRemplissageId, BusinessResult br)
        {
            // The delete matches on FilsId, so it removes every parent link of the given content,
            // not just the links of one movement.
            const string queryDeleteArc = @"DELETE FROM Cuverie.Arc 
                                            WHERE (FilsId = @FILSID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ArcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryDeleteArc))
                using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.Cuverie, TablesGC.Cuverie.Arc, contenuRemplissageId))
                {
                    // The name is a literal here rather than a ParametresSQLTraçabilite constant,
                    // so it must keep matching @FILSID in the query text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@FILSID", contenuRemplissageId));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// This reads the row the reader is currently on, so the caller must have had Read return
        /// true. The two group ids may be NULL, while the other columns are read with GetValue and
        /// are expected to hold values. DomaineId is not mapped.
        /// </summary>
        internal static Arc ChargerArcDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new Arc
            {
                FilsId = dataReader.GetValue<Guid>("FilsId"),
                PereId = dataReader.GetValue<Guid>("PereId"),
                GroupeContenuFilsId = dataReader.GetNullableValue<Guid>("GroupeContenuFilsId"),
                GroupeContenuPereId = dataReader.GetNullableValue<Guid>("GroupeContenuPereId"),
                UniteId = dataReader.GetValue<Guid>("UniteId"),
                Quantite = dataReader.GetValue<decimal>("Quantite"),
                MvtId = dataReader.GetValue<Guid>("MvtId"),
            };
        }

        /// <summary>
        /// Charge l'id du contenu père de type remplissage ou apport lié au contenu id
        /// Guid.Empty si aucun trouvé
        /// </summary>
        /// <param name="contenuId">id du contenu</param>
        /// <returns>Id du contenu pere ou Guid.Empty</returns>
        public static BusinessResult<Guid> ChargerContenuIdPereDeTypeMvtPourContenuId(Guid contenuId)
        {
            BusinessResult<Guid> brIds = new BusinessResult<Guid>();

            // The join to Contenu uses both DomaineId and Id, so a parent counts only when its
            // Contenu row belongs to the arc's own domain. Only parents typed REMPL or APPOR are
            // kept.
            const string querySelect = @"SELECT PereId
                                                FROM Cuverie.Arc A
                                                INNER JOIN Cuverie.Contenu C
                                                    ON C.DomaineId=A.DomaineId
                                                    AND C.Id = A.PereId
                                                WHERE A.FilsId = @FilsId
                                                    AND (C.TypeContenuId='REMPL'
                                                    OR C.TypeContenuId='APPOR')";

            using (GCDataAccessSession session = new GCDataAccessSession(brIds, typeof(ArcDAL)))
            using (DataAccessCommand command = session.CreateSqlCommand(querySelect))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("@FilsId", contenuId));
                using (DataAccessReaderResult dataReader = command.ExecuteReader())
                {
                    // Each row overwrites Value, so when several parents match, the last row read
                    // wins. When no row matches, Value is never assigned.
                    while (dataReader.Read())
                    {
                        brIds.Value = dataReader.GetValue<Guid>("PereId");
                    }
                }

                if (brIds.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The result is returned whether or not the query succeeded, so callers must check
            // IsSuccess before using Value.
            return brIds;
        }
    }
}
