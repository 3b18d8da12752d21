/*
 * Reads and writes tanks, each stored as a shared Cuverie.Contenant row plus a Cuverie.Cuve row
 * keyed by DomaineId and ContenantId, with every query scoped to the domain id returned by
 * CVInfos.RenvoyerDomaineId. Loading relies on ContenantDAL for the shared container columns and
 * reads only the tank columns here, whether one tank by id or a filtered list built with
 * ConstruireClauseWhere. Writes run inside a GCDataAccessSession and follow a fixed order: an
 * insert adds the container before the tank row, and a delete removes the tank row before the
 * container. Each method calls Complete on the session only when the BusinessResult still reports
 * success.
 */
namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.Entities;
    using GC.Cuverie.Entities;
    using Lanlavik.GC.Cuverie;

    /// <summary>
    /// classe DAL d'une cuve
    /// </summary>        
    public static class CuveDAL
    {
        /// <summary>
        /// Passes a null filter, so ConstruireClauseWhere returns an empty builder and the query
        /// keeps only the domain condition: every tank of the current domain, ordered by Code.
        /// </summary>
        public static System.Collections.Generic.List<Cuve> ChargerCuves(BusinessResult br)
        {
            return ChargerCuvesAvecFiltre(null, br);
        }

        public static System.Collections.Generic.List<Cuve> ChargerCuvesAvecFiltre(CuveLookupFilter filtre, BusinessResult br)
        {
            System.Collections.Generic.List<Cuve> resultat = new System.Collections.Generic.List<Cuve>();

            using (GCDataAccessSession dah = new GCDataAccessSession(br, typeof(CuveDAL)))
            {
                // The {0} placeholder receives the optional criteria, each starting with " AND",
                // so an empty builder leaves just the domain condition. Both joins are inner
                // joins, so a container appears only if it has a Cuve row and a row in
                // VueContenantIdEstSurUnPlan for the same domain and id.
                string comSQL = "SELECT cont.Id, cont.EtatOrigineId, cont.BatimentId, cont.SocieteId," +
                                    " cont.FournisseurId, cont.DepotId, cont.Code, cont.Capacite, cont.DtPremUti, cont.DtReforme," +
                                    " cont.Stockage, cont.Vinification, cont.Observations," +
                                    " cuve.TypeCuveId, cuve.TypeFroidId, cuve.ModeleCuveId, cuve.Hauteur, surPlan.EstSurUnPlan" +
                                " FROM Cuverie.Contenant cont" +
                                    " INNER JOIN Cuverie.Cuve cuve ON (cuve.DomaineId = cont.DomaineId) AND (cuve.ContenantId = cont.Id)" +
                                        " INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cont.DomaineId) AND (surPlan.Id = cont.Id)" +
                                " WHERE (cont.DomaineId = @DOMAINEID) {0} ORDER BY cont.Code";

                // Filtres, paramètre un par un pour la glissière
                List<SqlParameter> parametresSQLWhere = new List<SqlParameter>();

                // The builder and the parameter list are filled together; each fragment's @ name
                // must match a parameter added to parametresSQLWhere, or the command fails at
                // execution.
                StringBuilder clauseWhere = ConstruireClauseWhere(filtre, parametresSQLWhere);

                // string.Format inserts the builder's text. Only fixed fragments are concatenated
                // into the SQL, and filter values travel as parameters.
                using (DataAccessCommand cmd = dah.CreateSqlCommand(string.Format(comSQL, clauseWhere)))
                {
                    // The domain parameter is added apart from the filter parameters because
                    // @DOMAINEID is always in the base query, whatever the filter.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));

                    foreach (SqlParameter param in parametresSQLWhere)
                    {
                        cmd.Parameters.Add(param);
                    }

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // ContenantDAL fills the shared container fields of a new Cuve from
                            // the current row. This loop then adds the tank columns. TypeCuveId is
                            // read as a required Guid, while TypeFroidId, ModeleCuveId and Hauteur
                            // may be null.
                            Cuve cuve = ContenantDAL.ChargerContenantDepuisDataReader<Cuve>(dr);
                            cuve.TypeCuveId = DataReaderHelper.GetValue<Guid>(dr, "TypeCuveId");                            
                            
                            cuve.TypeFroidId = DataReaderHelper.GetNullableValue<Guid>(dr, "TypeFroidId");

                            cuve.ModeleCuveId = DataReaderHelper.GetNullableValue<Guid>(dr, "ModeleCuveId");

                            cuve.Hauteur = DataReaderHelper.GetNullableValue<int>(dr, "Hauteur");

                            resultat.Add(cuve);
                        }
                    }
                }
                // If an error was recorded in br while reading, the session is disposed without
                // Complete, and the rows read so far are still returned.
                if (br.IsSuccess)
                {
                    dah.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Works in two steps: ContenantDAL.ChargerContenantParId loads the shared fields, then a
        /// separate session reads the tank columns. If the first step fails, the object is returned
        /// without tank columns. If no Cuve row matches the id in this domain, the tank properties
        /// keep their defaults.
        /// </summary>
        public static Cuve ChargerCuveParId(Guid cuveId, BusinessResult br)
        {
            Cuve cuve = ContenantDAL.ChargerContenantParId<Cuve>(cuveId, br);
            if (br.IsSuccess)
            {
                using (GCDataAccessSession dah = new GCDataAccessSession(br, typeof(CuveDAL)))
                {
                    string sqlQuery = "SELECT cu.TypeCuveId, cu.TypeFroidId, cu.ModeleCuveId, cu.Hauteur FROM Cuverie.Cuve cu " +
                                      "WHERE (cu.DomaineId = @DOMAINEID) " + 
                                      "AND (cu.ContenantId = @CONTENANTID)";

                    using (DataAccessCommand cmd = dah.CreateSqlCommand(sqlQuery))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName, cuveId));

                        using (DataAccessReaderResult dr = cmd.ExecuteReader())
                        {
                            // Only the first row is read; at most one Cuve row is expected per
                            // domain and container id.
                            if (dr.Read())
                            {
                                cuve.TypeCuveId = DataReaderHelper.GetValue<Guid>(dr, "TypeCuveId");

                                cuve.ModeleCuveId = DataReaderHelper.GetNullableValue<Guid>(dr, "ModeleCuveId");

                                cuve.TypeFroidId = DataReaderHelper.GetNullableValue<Guid>(dr, "TypeFroidId");

                                cuve.Hauteur = DataReaderHelper.GetNullableValue<int>(dr, "Hauteur");
                            }
                        }
                    }
                    if (br.IsSuccess)
                    {
                        dah.Complete();
                    }
                }
            }
            return cuve;
        }

        /// <summary>
        /// Ajoute une cuve dans la base de données
        /// </summary>
        public static void AjouterCuve(Cuve cuve, BusinessResult br)
        {
            // The session is opened before ContenantDAL.AjouterContenant, so the container insert
            // and the tank insert both run while it is open. Complete is reached only if both
            // leave br successful.
            using (GCDataAccessSession dah = new GCDataAccessSession(br, typeof(CuveDAL)))
            {
                ContenantDAL.AjouterContenant(cuve, br);
                // The tank insert is skipped if the container insert recorded an error.
                if (br.IsSuccess)
                {
                    // Ajout de la cuve
                    string sqlRequest = "INSERT INTO Cuverie.Cuve(ContenantId, TypeCuveId, TypeFroidId, ModeleCuveId, DomaineId, Hauteur)" +
                                      " VALUES (@CUVECONTENANTID, @TYPECUVEID, @TYPEFROIDID, @MODELECUVEID, @DOMAINEID, @HAUTEUR)";
                    using (DataAccessCommand cmd = dah.CreateSqlCommand(sqlRequest))
                    {
                        // The tank row reuses cuve.Id as its ContenantId, the same key given to
                        // the container insert.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.CuveContenantId.ParameterName, cuve.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeCuveId.ParameterName, cuve.TypeCuveId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeFroidId.ParameterName, cuve.TypeFroidId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.ModeleCuveId.ParameterName, cuve.ModeleCuveId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.Hauteur.ParameterName, cuve.Hauteur));

                        // The affected row count is not checked here; failures show only through
                        // br.
                        cmd.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    dah.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie une cuve dans la base de données
        /// </summary>
        public static bool ModifierCuve(Cuve cuve, BusinessResult br)
        {
            // Returns false if ModifierContenant returns false or records an error, and in that
            // case the tank update is skipped.
            bool resultat = false;
            using (GCDataAccessSession dah = new GCDataAccessSession(br, typeof(CuveDAL)))
            {
                resultat = ContenantDAL.ModifierContenant(cuve, br);
                if (resultat && br.IsSuccess)
                {
                    // Mise à jour de la cuve
                    string sqlRequest = "UPDATE Cuverie.Cuve" +
                                      " SET TypeCuveId = @TYPECUVEID, TypeFroidId = @TYPEFROIDID, ModeleCuveId = @MODELECUVEID, Hauteur = @HAUTEUR" +
                                      " WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CUVECONTENANTID)";
                    using (DataAccessCommand cmd = dah.CreateSqlCommand(sqlRequest))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.CuveContenantId.ParameterName, cuve.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeCuveId.ParameterName, cuve.TypeCuveId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeFroidId.ParameterName, cuve.TypeFroidId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.ModeleCuveId.ParameterName, cuve.ModeleCuveId));

                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.Hauteur.ParameterName, cuve.Hauteur));

                        // True only if at least one Cuve row was updated. When the container was
                        // updated but no Cuve row matches, this gives false, yet Complete below
                        // still depends only on br.
                        resultat = cmd.ExecuteNonQuery().CommandResult > 0;
                    }

                }
                if (br.IsSuccess)
                {
                    dah.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Supprime une cuve de la base de données
        /// </summary>
        public static void SupprimerCuve(Guid cuveId, BusinessResult br)
        {
            // Deletion runs in the reverse order of AjouterCuve: the tank row first, then the
            // container row.
            using (GCDataAccessSession dah = new GCDataAccessSession(br, typeof(CuveDAL)))
            {
                // Suppression de la cuve proprement dite
                string sqlQuery = "DELETE FROM Cuverie.Cuve WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CUVECONTENANTID)";

                using (DataAccessCommand cmd = dah.CreateSqlCommand(sqlQuery))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.CuveContenantId.ParameterName, cuveId));

                    // The number of deleted rows is ignored, so the container delete still runs
                    // when no Cuve row matched.
                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // The container is deleted only if deleting the tank recorded no error in br.
                    ContenantDAL.SupprimerContenantParId(cuveId, br);
                }
                if (br.IsSuccess)
                {
                    dah.Complete();
                }
            }
        }

        /// <summary>
        /// Construire la clause where
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <param name="parametresSQLWhere">parametres de la clause where</param>
        /// <returns>clause where</returns>
        private static StringBuilder ConstruireClauseWhere(CuveLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // Builds optional criteria for ChargerCuvesAvecFiltre. Each criterion adds a fragment
            // and its parameter together, and a null filter gives an empty builder with no
            // parameters.
            StringBuilder clauseWhere = new StringBuilder();

            if (filtre != null)
            {
                // Null or empty Guids mean "no restriction" for company, site, building, tank type
                // and cooling type.
                if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                {
                    clauseWhere.Append(" AND (cont.SocieteId = @SOCIETEID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.SocieteId.ParameterName, filtre.EntrepriseId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                {
                    clauseWhere.Append(" AND (cont.DepotId = @DEPOTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DepotId.ParameterName, filtre.LieuId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.BatimentId))
                {
                    clauseWhere.Append(" AND (cont.BatimentId = @BATIMENTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.BatimentId.ParameterName, filtre.BatimentId));
                }

                // A capacity bound applies only when it is above zero. For example, CapaciteMin =
                // 100 and CapaciteMax = 0 give only "cont.Capacite >= @CAPACITEMIN", an open upper
                // range. Both bounds at 0 or null give no capacity filter.
                if (filtre.CapaciteMin.HasValue && filtre.CapaciteMin.Value > 0)
                {
                    clauseWhere.Append(" AND (cont.Capacite >= @CAPACITEMIN)");
                    // The parameter names for the capacity bounds are literal strings rather than
                    // constants, so they must stay equal to the names in the fragments above.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMIN", filtre.CapaciteMin.Value));
                }

                if (filtre.CapaciteMax.HasValue && filtre.CapaciteMax.Value > 0)
                {
                    clauseWhere.Append(" AND (cont.Capacite <= @CAPACITEMAX)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMAX", filtre.CapaciteMax.Value));
                }

                // Type criteria use the cuve alias from the join in the list query, so this clause
                // only works inside that query.
                if (!GuidHelper.IsNullOrEmpty(filtre.TypeCuveId))
                {
                    clauseWhere.Append(" AND (cuve.TypeCuveId = @TYPECUVEID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeCuveId.ParameterName, filtre.TypeCuveId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.TypeFroidId))
                {
                    clauseWhere.Append(" AND (cuve.TypeFroidId = @TYPEFROIDID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cuve.TypeFroidId.ParameterName, filtre.TypeFroidId));
                }

                // Boolean flags filter only when true: false means no restriction, not "must be
                // false", so the parameter value here is always true.
                if (filtre.Stockage)
                {
                    clauseWhere.Append(" AND (cont.Stockage = @STOCKAGE)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Stockage.ParameterName, filtre.Stockage));
                }

                if (filtre.Vinification)
                {
                    clauseWhere.Append(" AND (cont.Vinification = @VINIFICATION)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Vinification.ParameterName, filtre.Vinification));
                }
            }

            // The caller formats this builder into the {0} placeholder, and it holds only fixed
            // text plus parameter names.
            return clauseWhere;
        }
    }
}
