/*
 * Reads and maintains the fiscal representatives of the current domain in
 * GCGestCom.RepresentantFiscal: a filtered list, a lookup by id, insert, update and delete. The
 * table stores an Actif flag while the object exposes Inutilisable, so every read and write
 * inverts that value; VisibleDansLesListes maps directly to Visibilite. All statements are
 * restricted by the domain from GCService.RenvoyerDomaine. Each method opens a GCDataAccessSession
 * bound to its result and calls Complete only while that result reports success. Deletion first
 * removes the representative's comments through SupprimerCommentaireRepresentantFiscal and merges
 * that result before touching the main row.
 */
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using System.Text;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static class RepresentantFiscalDAL
    {
        /// <summary>
        /// Méthode permettant de récupérer une liste de représentants fiscaux en fonction du filtre.
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <returns>Liste des représentants fiscaux sous forme de collection</returns>
        public static BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscaux(TiersFiltre filtre)
        {
            // Récupération des bases
            BusinessResult<IEnumerable<RepresentantFiscal>> result = new BusinessResult<IEnumerable<RepresentantFiscal>>();
            // Rows are gathered in this local list and assigned to result.Value only after the
            // session closes. Value is therefore set even when the read failed part way.
            IList<RepresentantFiscal> representantFiscalCollection = new List<RepresentantFiscal>();

            // Construction de la requête
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT Re.Id, Re.Code, Re.VisibleDansLesListes, Re.Actif, Re.NrAccise ");
            sql.Append("FROM GCGestCom.RepresentantFiscal Re ");
            sql.Append("WHERE Re.DomaineId = @DOMAINEID ");

            // A null filter adds no condition, and the query returns every representative of the
            // domain.
            if (filtre != null)
            {
                // A condition is appended only for each kind of row the filter excludes. With
                // PrendreInutilisables and PrendreNonVisibles both false, the clause becomes "AND
                // Re.Actif = @ACTIF AND Re.VisibleDansLesListes = @VISIBLE". With only
                // PrendreNonVisibles false, it becomes "AND Re.VisibleDansLesListes = @VISIBLE".
                // With both true, nothing is added.
                if (!filtre.PrendreInutilisables || !filtre.PrendreNonVisibles)
                {
                    sql.Append("AND ");

                    if (!filtre.PrendreInutilisables)
                    {
                        sql.Append(" Re.Actif = @ACTIF ");
                        if (!filtre.PrendreNonVisibles)
                            sql.Append("AND ");
                    }
                    if (!filtre.PrendreNonVisibles)
                    {
                        sql.Append("Re.VisibleDansLesListes = @VISIBLE ");
                    }
                }
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Parameters are bound under exactly the conditions that added their
                    // placeholders to the SQL. Each placeholder in the text therefore has a value,
                    // and no unused parameter is sent.
                    if (filtre != null)
                    {
                        if (!filtre.PrendreInutilisables)
                        {
                            // The value negates a flag known to be false here, so ACTIF is always
                            // true and only active rows are kept. VISIBLE below works the same
                            // way.
                            cmd.SetParam("ACTIF", !filtre.PrendreInutilisables);
                        }
                        if (!filtre.PrendreNonVisibles)
                        {
                            cmd.SetParam("VISIBLE", !filtre.PrendreNonVisibles);
                        }
                    }

                    using (DataAccessReaderResult dataReaderResult = cmd.ExecuteReader())
                    {
                        while (dataReaderResult.Read())
                        {
                            RepresentantFiscal representantFiscal = new RepresentantFiscal();
                            representantFiscal.Id = DataReaderHelper.GetGuidValue(dataReaderResult, "Id");
                            representantFiscal.Code = DataReaderHelper.GetStringValue(dataReaderResult, "Code");
                            // A NULL VisibleDansLesListes counts as visible.
                            representantFiscal.Visibilite = DataReaderHelper.GetValue(dataReaderResult, "VisibleDansLesListes", true);
                            // Actif is inverted into Inutilisable; a NULL Actif reads as false and
                            // so marks the representative unusable.
                            representantFiscal.Inutilisable = !DataReaderHelper.GetValue(dataReaderResult, "Actif", false);
                            representantFiscal.NrAccise = DataReaderHelper.GetStringValue(dataReaderResult, "NrAccise");
                            representantFiscalCollection.Add(representantFiscal);
                        }
                    }
                }
                if (result.IsSuccess) session.Complete();
            }
            result.Value = representantFiscalCollection;
            
            return result;
        }


        /// <summary>
        /// Méthode permettant de chargé un représentant fiscal par son id de tiers
        /// </summary>
        /// <param name="tiersId">Tiers Id</param>
        /// <returns>Représentant fiscal correspondant</returns>
        public static BusinessResult<RepresentantFiscal> ChargerRepresentantFiscalParId(Guid tiersId)
        {
            // Récupération des bases
            BusinessResult<RepresentantFiscal> result = new BusinessResult<RepresentantFiscal>();

            // Unlike the other loaders in these files, Value stays null when no row matches, so
            // callers must test for null rather than for an empty object.
            result.Value = null;


           string sql = "SELECT Re.Id, Re.Code, Re.VisibleDansLesListes, Re.Actif, Re.NrAccise " +
                 "FROM GCGestCom.RepresentantFiscal Re " +
                 "WHERE Re.DomaineId = @DOMAINEID AND Re.Id = @TiersId";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // tiersId is matched against the Id column of RepresentantFiscal, the same key
                    // used by insert and delete.
                    cmd.SetParam("TiersId", tiersId);

                    using (DataAccessReaderResult dataReaderResult = cmd.ExecuteReader())
                    {
                        if (dataReaderResult.Read())
                        {
                            result.Value = new RepresentantFiscal();
                            result.Value.Id = DataReaderHelper.GetGuidValue(dataReaderResult, "Id");
                            result.Value.Code = DataReaderHelper.GetStringValue(dataReaderResult, "Code");
                            result.Value.Visibilite = DataReaderHelper.GetValue(dataReaderResult, "VisibleDansLesListes", true);
                            result.Value.Inutilisable = !DataReaderHelper.GetValue(dataReaderResult, "Actif", false);
                            result.Value.NrAccise = DataReaderHelper.GetStringValue(dataReaderResult, "NrAccise");
                        }
                    }
                }
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode qui ajoute un représentant fiscal dans la base de données
        /// </summary>
        public static BusinessResult AjouterRepresentantFiscal(RepresentantFiscal representantFiscal)
        {
            BusinessResult result = new BusinessResult();

            string sql = "INSERT INTO GCGestCom.RepresentantFiscal(DomaineId, Id, Code, VisibleDansLesListes, Actif, NrAccise )" +
                         "VALUES (@DomaineId, @Id, @Code, @VisibleDansLesListes, @Actif, @NrAccise)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // The row key is taken from representantFiscal.Id, so the caller must assign
                    // it before inserting.
                    cmd.SetParam("Id", representantFiscal.Id);
                    cmd.SetParam("Code", representantFiscal.Code);
                    cmd.SetParam("VisibleDansLesListes", representantFiscal.Visibilite);
                    // Inutilisable is stored inverted: an unusable representative is written with
                    // Actif false.
                    cmd.SetParam("Actif", !representantFiscal.Inutilisable);
                    cmd.SetParam("NrAccise", representantFiscal.NrAccise);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode qui modifie un représentant fiscal dans la base de données
        /// </summary>
        /// <param name="representantFiscal">Représentant fiscal</param>
        public static BusinessResult ModifierRepresentantFiscal(RepresentantFiscal representantFiscal)
        {
            BusinessResult result = new BusinessResult();

            // DomaineId is set to the same value used in the WHERE clause, so the row's domain
            // does not change.
            string sql = "UPDATE GCGestCom.RepresentantFiscal SET DomaineId = @DomaineId, " +
                                                                "Code = @Code, " +
                                                                "VisibleDansLesListes = @VisibleDansLesListes, " +
                                                                "Actif = @Actif, " +
                                                                "NrAccise = @NrAccise " +
                                                                "WHERE DomaineId = @DomaineId AND Id = @Id";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // The row key comes from Entreprise cast to Tiers, not from
                    // representantFiscal.Id. The cast throws if Entreprise is another type, and a
                    // null Entreprise fails when Id is read.
                    cmd.SetParam("Id", ((Lanlavik.CFGIP.General.Tiers.Tiers)representantFiscal.Entreprise).Id);
                    cmd.SetParam("Code", representantFiscal.Code);
                    cmd.SetParam("VisibleDansLesListes", representantFiscal.Visibilite);
                    cmd.SetParam("Actif", !representantFiscal.Inutilisable);
                    cmd.SetParam("NrAccise", representantFiscal.NrAccise);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode qui supprime un représentant fiscal dans la base de données
        /// </summary>
        /// <param name="tiersId">Tiers Id</param>
        public static BusinessResult SupprimerRepresentantFiscal(Guid tiersId)
        {
            BusinessResult result = new BusinessResult();

            string sqlDelete = "DELETE FROM GCGestCom.RepresentantFiscal WHERE DomaineId = @DomaineId AND Id = @TiersId";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                // Comments are deleted first, in their own session opened while this one is still
                // open, and their result is merged in. If that deletion fails, the main row is
                // left untouched.
                result.Merge(SupprimerCommentaireRepresentantFiscal(tiersId));
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sqlDelete))
                    {
                        using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.RepresentantFiscal, tiersId))
                        {
                            cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                            cmd.SetParam("TiersId", tiersId);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Complete is reached only when both the comment deletion and this delete left the
                // result successful.
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode qui supprime les commentaire d'un représentant fiscal dans la base de données
        /// </summary>
        public static BusinessResult SupprimerCommentaireRepresentantFiscal(Guid representantFiscalId)
        {
            BusinessResult result = new BusinessResult();

            // Removes every comment row linked to the representative in the current domain. The
            // affected row count is not checked, so a representative without comments passes.
            string sqlDelete = "DELETE FROM GCGestCom.RepresentantFiscalCommentaire WHERE DomaineId = @DomaineId AND RepresentantFiscalId = @RepresentantFiscalId";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RepresentantFiscalDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlDelete))
                {
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.RepresentantFiscal, representantFiscalId))
                    {
                        cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("RepresentantFiscalId", representantFiscalId);
                        cmd.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess) session.Complete();
            }
            return result;
        }
    }
}
