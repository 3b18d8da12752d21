/*
 * Reads, upserts and deletes rows of GCGestCom.MvtStockInstruction, always filtered by the domain
 * returned by GCService.RenvoyerDomaine(). Each public method creates its own BusinessResult and
 * opens a GCDataAccessSession bound to it. It then runs a parameterized command and calls Complete
 * only while that result still reports success. Before deleting, a private query checks whether
 * any OrdreFabrication, MiseBtDetail or HabillageDetail row references the instruction, and the
 * delete is skipped if one does. The internal row mapper is shared, so any reader positioned on a
 * row with Id, ContreEtiquette and Destination columns builds the entity the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IW.GC.GestionCom.Contracts;
using GC.Common.Entities;
using GC.GestionCom.Entities;
using System.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	public static class MvtStockInstructionDAL
	{
        #region Méthodes de DAL

        /// <summary>SauverMvtStockInstruction</summary>
        /// <param name="mvtStockInstruction">mvtStockInstruction</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverMvtStockInstruction(MvtStockInstruction mvtStockInstruction)
        {
            // Precondition: a null instruction is rejected here, before any result or session
            // exists.
            Requires.NotNull(mvtStockInstruction, "mvtStockInstruction");
            BusinessResult res = new BusinessResult();

            // Upsert in one batch: the UPDATE runs first, and the INSERT runs only when the UPDATE
            // touched no row for this domain and Id. Saving the same Id twice therefore updates
            // the row instead of duplicating it.
            const string SQL_UPDATE = @"UPDATE GCGestCom.MvtStockInstruction 
            SET ContreEtiquette = @ContreEtiquette, Destination = @Destination 
            WHERE DomaineId=@DomaineId AND Id = @Id 
            IF @@ROWCOUNT = 0 
            BEGIN 
            INSERT INTO GCGestCom.MvtStockInstruction 
            (DomaineId, Id, ContreEtiquette, Destination) 
            VALUES (@DomaineId, @Id, @ContreEtiquette, @Destination) 
            END";

            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockInstructionDAL)))
            {
                using (DataAccessCommand sqlq = s.CreateSqlCommand(SQL_UPDATE))
                {
                    sqlq.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    sqlq.SetParam("Id", mvtStockInstruction.Id);
                    sqlq.SetParam("ContreEtiquette", mvtStockInstruction.ContreEtiquette);
                    sqlq.SetParam("Destination", mvtStockInstruction.Destination);
                    sqlq.ExecuteNonQuery();
                }

                // Complete is reached only when no error was recorded in res while the command
                // ran; otherwise the session is disposed without it.
                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }
            return res;
        }

        /// <summary>SupprimerMvtStockInstruction</summary>
        /// <param name="mvtStockInstructionId">mvtStockInstructionId</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerMvtStockInstruction(Guid mvtStockInstructionId)
        {
            const string RQDELETE = @"DELETE FROM GCGestCom.MvtStockInstruction WHERE DomaineId=@DOMAINEID AND Id = @ID";
            BusinessResult res = new BusinessResult();

            // The usage check runs in its own session before the delete session opens. Its result
            // is merged into res, so a failed check also blocks the delete.
            BusinessResult<bool> resItilise = EstInstructionUtiliseParPlusieursMouvements(mvtStockInstructionId);
            res.Merge(resItilise);

            // The delete runs only when the check succeeded and found no referencing row. A
            // referenced instruction is left in place while res still reports success, so res
            // alone does not show that nothing was deleted.
            if(res.IsSuccess && !resItilise.Value)
            { 
                using (GCDataAccessSession sess = new GCDataAccessSession(res, typeof(MvtStockInstructionDAL)))
                {
                    using (DataAccessCommand sqlq = sess.CreateSqlCommand(RQDELETE))
                    {
                        // The delete wrapper receives the session, the command, the GCGestCom
                        // schema, the MvtStockInstruction table and the instruction Id, and the
                        // command executes inside its scope.
                        using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(sess, sqlq, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.MvtStockInstruction, mvtStockInstructionId))
                        {
                            sqlq.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            sqlq.SetParam("ID", mvtStockInstructionId);

                            sqlq.ExecuteNonQuery();
                        }
                    }

            if (res.IsSuccess)
                    {
                        sess.Complete();
                    }
                }
            }

            return res;
        }

        public static BusinessResult<MvtStockInstruction> ChargerMvtStockInstructionParId(Guid mvtStockInstructionId)
        {
            BusinessResult<MvtStockInstruction> res = new BusinessResult<MvtStockInstruction>();

            const string RQSELECT = @"SELECT Id, ContreEtiquette, Destination FROM GCGestCom.MvtStockInstruction WHERE DomaineId = @DomaineId AND Id = @Id";

            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockInstructionDAL)))
            {
                using (DataAccessCommand sqlq = s.CreateSqlCommand(RQSELECT))
                {
                    sqlq.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    sqlq.SetParam("Id", mvtStockInstructionId);

                    using (DataAccessReaderResult reader = sqlq.ExecuteReader())
                    {
                        // At most one row is read. When no row matches the domain and Id,
                        // res.Value is never assigned here and res still reports success.
                        if (reader.Read())
                        {
                            res.Value = ChargerMvtStockInstructionDepuisDataReader(reader);
                        }
                    }
                }
                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }

            return res;
        }
        #endregion

        #region Methodes Privees

        private static BusinessResult<bool> EstInstructionUtiliseParPlusieursMouvements(Guid mvtStockInstructionId)
        {
            BusinessResult<bool> res = new BusinessResult<bool>();
            // The LEFT JOINs return one row per combination of matches, so a table with at least
            // one referencing row has a non-null id column on every returned row, and reading the
            // first row is enough. Example: two OrdreFabrication rows, no MiseBtDetail row and one
            // HabillageDetail row give two rows, each with IdOrdre and IdHabillage set, so the
            // result is true.
            const string RQSELECT = @" SELECT O.Id as IdOrdre, M.Id as IdMise, H.Id as IdHabillage
                                        FROM GCGestCom.MvtStockInstruction Mvt
                                        LEFT JOIN GCGestCom.OrdreFabrication O ON O.DomaineId = Mvt.DomaineId AND O.MvtStockInstructionId = Mvt.Id
                                        LEFT JOIN GCGestCom.MiseBtDetail M ON M.DomaineId = Mvt.DomaineId AND M.MvtStockInstructionId = Mvt.Id
                                        LEFT JOIN GCGestCom.HabillageDetail H ON H.DomaineId = Mvt.DomaineId AND H.MvtStockInstructionId = Mvt.Id
                                        WHERE Mvt.DomaineId=@DomaineId AND Mvt.Id=@Id";

            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockInstructionDAL)))
            {
                using (DataAccessCommand sqlq = s.CreateSqlCommand(RQSELECT))
                {
                    sqlq.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    sqlq.SetParam("Id", mvtStockInstructionId);

                    using (DataAccessReaderResult reader = sqlq.ExecuteReader())
                    {
                        List<Guid?> listeId = new List<Guid?>();
                        // If the instruction row itself does not exist, nothing is returned and
                        // res.Value is not assigned here.
                        if (reader.Read())
                        {
                            listeId.Add(DataReaderHelper.GetNullableValue<Guid>(reader, "IdOrdre"));
                            listeId.Add(DataReaderHelper.GetNullableValue<Guid>(reader, "IdMise"));
                            listeId.Add(DataReaderHelper.GetNullableValue<Guid>(reader, "IdHabillage"));

                            // The result is true as soon as any one of the three tables references
                            // the instruction, even through a single row.
                            res.Value = listeId.Any(e => e.HasValue);
                        }
                    }
                }
                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }

            return res;
        }

        #endregion Methodes Privees

        #region Methodes internes

        /// <summary>
        /// Maps only the current row. The caller must already have called Read, and the row must
        /// expose Id, ContreEtiquette and Destination columns.
        /// </summary>
        internal static MvtStockInstruction ChargerMvtStockInstructionDepuisDataReader(DataAccessReaderResult reader)
        {
            MvtStockInstruction MvtStockInstruction = new MvtStockInstruction
            {
                Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                ContreEtiquette = DataReaderHelper.GetStringValue(reader, "ContreEtiquette"),
                Destination = DataReaderHelper.GetStringValue(reader, "Destination"),
            };

            return MvtStockInstruction;
        } 
		#endregion Methodes internes

    }
}
