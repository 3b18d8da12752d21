/*
 * Builds the SQL fragments used to list interventions and runs a few small, domain-scoped reads
 * and writes on intervention data. The select helper returns a bare column list. Each where helper
 * returns a fragment that starts with " AND", so the caller must append it after an existing WHERE
 * condition. Some helpers also append joins to a shared jointure builder and parameters to a
 * shared list, so the caller must run them before it assembles and runs the final query. The
 * data-access methods each open a GCDataAccessSession tied to a BusinessResult and complete it
 * only when that result still reports success.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Util;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.BoitePostale;
using Lanlavik.GC.Cuverie.ModeleIntervention.DAL;
using Lanlavik.GC.Cuverie.DomaineCuverie.DAL;
using Lanlavik.Globalization;

using IW.Data.Common;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    internal static partial class InterventionDAL
    {
        #region Constructeur de Where de requete 
        /// <summary>
        /// Construire la clause select d'une intervention pour la liste()
        /// </summary>
        internal static string DonnerChampsRequeteInterventionListe(string aliasTableIntervention, string aliasTableMvt, string aliasTableMiseBt)
        {

            // The column list has no leading or trailing comma, so the caller adds the separators
            // around it. For example, aliases "i", "m" and "b" give
            // "i.Id,i.Nr,...,i.TypeMvtId,m.Id as MvtId,b.MiseBtId". The movement Id is renamed
            // MvtId so it does not clash with the intervention Id in the same row.
            return aliasTableIntervention + ".Id," + aliasTableIntervention + ".Nr," + aliasTableIntervention + ".Dt,"
                    + aliasTableIntervention + ".Heure," + aliasTableIntervention + ".SocieteId," + aliasTableIntervention + ".Observations,"
                    + aliasTableIntervention + ".ModeleInterventionId," + aliasTableIntervention + ".TypeMvtId," + aliasTableMvt + ".Id as MvtId,"
                    + aliasTableMiseBt + ".MiseBtId";
        }
        /// <summary>
        /// Construction dynamique de la clause where pour les filtres de type Produit, en résumant les éventuelles valeurs multiples par "IN ( ... )"
        /// </summary>
        /// <returns> Retourne la chaîne permettant de construire la clause Where ou vide en cas absence de filtre.</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreProduits(InterventionLookupFilter filtre, StringBuilder jointure)
        {
            // The builder stays empty when there is no filter or no product, and jointure is then
            // left untouched.
            StringBuilder clauseWhere = new StringBuilder();

            if (filtre != null && filtre.Produits.Count > 0)
            {
                // When only écarts are loaded, products are matched through inner joins from the
                // row aliased ecart to its contenu description. The where fragment stays empty in
                // that case. The query must already expose the ecart alias and declare the
                // @PRODUITSIDS table variable.
                if (filtre.ChargerEcartsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartProduit ON (contenuEcartProduit.Id = ecart.ContenuId)");
                    jointure.Append(" INNER JOIN Cuverie.ContenuDescription contenuEcartDescriptionProduit ON contenuEcartDescriptionProduit.ContenuId = contenuEcartProduit.Id ");
                    jointure.Append(" INNER JOIN @PRODUITSIDS PRODIDS ON PRODIDS.Id = contenuEcartDescriptionProduit.ProduitId ");
                }
                else
                {
                    // Otherwise an intervention is kept if any of three views links it to a listed
                    // product: movements, operations or écarts. The three IN subqueries are ORed
                    // together inside one outer pair of parentheses that opens here and closes at
                    // the end of the third line. The third subquery compares interv.Id with the Id
                    // column of the écart view.
                    clauseWhere.Append(" AND ((interv.Id IN (SELECT vuepi.InterventionId FROM Cuverie.VueMvtProduitIdIntervId vuepi INNER JOIN @PRODUITSIDS PRDINTERV ON PRDINTERV.Id = vuepi.ProduitId))");
                    clauseWhere.Append(" OR (interv.Id IN (SELECT vueopeProd.InterventionId FROM Cuverie.VueOpeProduitIdIntervId vueopeProd INNER JOIN @PRODUITSIDS PRDINTERV ON PRDINTERV.Id = vueopeProd.ProduitId))");
                    clauseWhere.Append(" OR (interv.Id IN (SELECT vueEcartProduit.Id FROM Cuverie.VueEcartProduitIdIntervId vueEcartProduit INNER JOIN @PRODUITSIDS PRDINTERV ON PRDINTERV.Id = vueEcartProduit.ProduitId)))");
                }
            }
            return clauseWhere;
        }

        /// <summary>
        /// Construction dynamique de la clause where pour les filtres de type Millesime, en résumant les éventuelles valeurs multiples par "IN ( ... )"
        /// </summary>
        /// <returns> Retourne la chaîne permettant de construire la clause Where ou vide en cas absence de filtre.</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltreMillesimes(InterventionLookupFilter filtre, StringBuilder jointure)
        {
            // Follows the same pattern as the product filter, but keys on MillesimeId and the
            // @MILLESIMESIDS table variable.
            StringBuilder clauseWhere = new StringBuilder();

            if (filtre != null && filtre.Millesimes.Count > 0)
            {
                if (filtre.ChargerEcartsUniquement)
                {
                    // These aliases differ from the ones in the product filter, so both filters
                    // can append joins to the same jointure builder without name collisions.
                    jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartMillesime ON (contenuEcartMillesime.Id = ecart.ContenuId)");
                    jointure.Append(" INNER JOIN Cuverie.ContenuDescription contenuEcartDescriptionMillesime ON contenuEcartDescriptionMillesime.ContenuId = contenuEcartMillesime.Id ");
                    jointure.Append(" INNER JOIN @MILLESIMESIDS MILLIDS ON MILLIDS.Id = contenuEcartDescriptionMillesime.MillesimeId ");
                }
                else
                {
                    clauseWhere.Append(" AND ((interv.Id IN (SELECT vuepi.InterventionId FROM Cuverie.VueMvtMillesimeIdIntervId vuepi INNER JOIN @MILLESIMESIDS MILLINTERV ON MILLINTERV.Id = vuepi.MillesimeId))");
                    clauseWhere.Append(" OR (interv.Id IN (SELECT vueopeProd.InterventionId FROM Cuverie.VueOpeMillesimeIdIntervId vueopeProd INNER JOIN @MILLESIMESIDS MILLINTERV ON MILLINTERV.Id = vueopeProd.MillesimeId))");
                    // The outer parentheses that open on the first subquery close here. This keeps
                    // the three ORed conditions from mixing with the surrounding AND terms.
                    clauseWhere.Append(" OR (interv.Id IN (SELECT vueEcartMillesime.Id FROM Cuverie.VueEcartMillesimeIdIntervId vueEcartMillesime INNER JOIN @MILLESIMESIDS MILLINTERV ON MILLINTERV.Id = vueEcartMillesime.MillesimeId)))");
                }
            }

            return clauseWhere;
        }

        /// <summary>
        /// Construction dynamique de la clause where pour le filtre de type Ecart sur le typeEcart,
        /// en résumant les éventuelles valeurs multiples par "IN ( ... )"
        /// </summary>
        /// <returns> Retourne la chaîne permettant de construire la clause Where ou vide en cas absence de filtre.</returns>
        private static StringBuilder ConstruireClauseWhereInterventionFiltresEcarts(InterventionLookupFilter filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere)
        {
            // The fragment filters on ecart.TypeEcartId, so an ecart alias must exist in the final
            // query.
            StringBuilder clauseWhere = new StringBuilder();

            if (filtre != null && filtre.TypesEcarts.Count > 0)
            {
                if (!filtre.ChargerEcartsUniquement)
                {
                    // This join is added only outside écart-only mode, because in that mode the
                    // base query is expected to provide the ecart alias already. As an inner join,
                    // it drops interventions that have no écart.
                    jointure.Append(" INNER JOIN Cuverie.Ecart ecart ON (ecart.InterventionId = interv.Id)");
                }

                string clauseTypeEcart = string.Empty;
                if (filtre.TypesEcarts.Count > 0)
                {
                    string paramTypeEcartId = string.Empty;
                    // One parameter is made per type. Three types give
                    // "@TYPEECARTID0,@TYPEECARTID1,@TYPEECARTID2" and add three SqlParameters to
                    // the shared list. The names are fixed, so this list must not already hold
                    // parameters with these names.
                    for (int i = 0; i < filtre.TypesEcarts.Count; i++)
                    {
                        if (i != 0)
                        {
                            paramTypeEcartId += ",";
                        }

                        paramTypeEcartId += "@TYPEECARTID" + (i).ToString(CultureInfo.InvariantCulture);
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@TYPEECARTID" + (i).ToString(CultureInfo.InvariantCulture), filtre.TypesEcarts[i]));
                    }

                    if (!Lanlavik.StringHelper.IsNullOrEmpty(clauseTypeEcart))
                    {
                        clauseTypeEcart += " OR";
                    }

                    // With two types, this produces " (ecart.TypeEcartId IN
                    // (@TYPEECARTID0,@TYPEECARTID1))".
                    clauseTypeEcart += " (ecart.TypeEcartId IN (" + paramTypeEcartId + "))";
                }

                if (!Lanlavik.StringHelper.IsNullOrEmpty(clauseTypeEcart))
                {
                    // The final fragment is " AND ( (ecart.TypeEcartId IN (...)))".
                    clauseWhere.AppendFormat(CultureInfo.InvariantCulture, " AND (" + clauseTypeEcart + ")");
                }
            }

            return clauseWhere;

        }

        /// <summary>
        /// Construction dynamique de la clause where pour le filtre de type Operation,
        /// en résumant les éventuelles valeurs multiples par "IN ( ... )"
        /// </summary>
        /// <returns> Retourne la chaîne permettant de construire la clause Where ou vide en cas absence de filtre.</returns>
        private static StringBuilder ConstruireClauseWhereOperation(OperationLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // The filter expects the operation table under the alias ope. A null filter gives an
            // empty fragment.
            StringBuilder clauseWhere = new StringBuilder();
            if (filtre != null)
            {
                if (filtre.DtDebut.HasValue)
                {
                    // Both date bounds are inclusive, and each one is added only when it has a
                    // value.
                    clauseWhere.Append(" AND ope.Dt >= @DTDEBUT");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                }
                if (filtre.DtFin.HasValue)
                {
                    clauseWhere.Append(" AND ope.Dt <= @DTFIN");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));
                }
                if (filtre.TypesOperationsIds.Count > 0)
                {
                    // The ids are written into the SQL as quoted literals rather than parameters,
                    // so nothing is added to parametresSQLWhere here. Two ids a and b give " AND
                    // ope.TypeOperationId IN ('a', 'b')".
                    clauseWhere.Append(" AND ope.TypeOperationId IN ('");
                    clauseWhere.Append(string.Join("', '", filtre.TypesOperationsIds.Select(id => id.ToString()).ToArray()));
                    clauseWhere.Append("')");
                }
                if (filtre.PdtOenosIds.Count > 0)
                {
                    // Built the same way as the operation-type list, with each id quoted and
                    // separated by "', '".
                    clauseWhere.Append(" AND ope.PdtOenoId IN ('");
                    clauseWhere.AppendFormat(CultureInfo.InvariantCulture, string.Join("', '", filtre.PdtOenosIds.Select(id => id.ToString()).ToArray()));
                    clauseWhere.Append("')");
                }
            }
            return clauseWhere;
        }

        #endregion Constructeur de Where de requete 

        /// <summary>
        /// Met à jour la date du MVT comptamat rattaché à l'intervention
        /// </summary>
        internal static BusinessResult MajMvtComptaMatIdIntervention(Guid interventionId, Guid? mvtComptaMatId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {
                // The statement sets the MvtComptaMatId column, not a date. It touches only the
                // intervention in the current domain.
                string sqlQuery = " UPDATE Cuverie.Intervention "
                                 + " SET MvtComptaMatId = @MVTCOMPTAMATID "
                                 + " WHERE DomaineId = @DomaineID AND Id = @INTERVENTIONID ";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery))
                {
                    // Here the domain comes from GCService.RenvoyerDomaine(), while
                    // SupprimerMvtStockDetailContenu takes it from CVInfos.RenvoyerDomaineId().
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                    cmd.SetParam("INTERVENTIONID", interventionId);
                    cmd.ExecuteNonQuery();
                }

                // Complete is called only when result reports success. A failure recorded in
                // result therefore leaves the session uncompleted.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Supprimer MvtStockDetailContenu
        /// </summary>
        internal static BusinessResult SupprimerMvtStockDetailContenu(Guid? contenuId)
        {
            BusinessResult result = new BusinessResult();
            // Deletes every MvtStockDetailContenu row of the given contenu within the current
            // domain, not just one.
            string query = "DELETE FROM Cuverie.MvtStockDetailContenu "
                          + " WHERE (DomaineId=@DOMAINEID) AND (ContenuId = @CONTENUID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.ExecuteNonQuery();

                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        internal static BusinessResult<Guid> RecupererMvtIdDeIntervention(Guid interventionId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            // Returns one Mvt linked to the intervention. With no ORDER BY, the server decides
            // which one when there are several. The domain filter is applied to both tables.
            string query = " SELECT Top(1) m.Id FROM Cuverie.Intervention i "
                         + " INNER JOIN Cuverie.Mvt m on m.DomaineId= @DOMAINEID AND i.Id = m.InterventionId "
                         + " WHERE i.DomaineId =@DOMAINEID AND i.Id =@INTERVENTIONID ";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("INTERVENTIONID", interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The loop reads at most one row because of the break. If no row comes
                        // back, result.Value is never assigned.
                        while (reader.Read())
                        {
                            result.Value = DataReaderHelper.GetValue<Guid>(reader, "Id");
                            break;
                        }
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
        /// A partire del mvtId, recuperiamo il MvtStockDetailId dalla tabella EntreeStock di CUVERIE
        /// </summary>
        internal static BusinessResult<Guid> RecupererMvtStockDetailGCDeIntervention(Guid mvtId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            // The lookup uses the movement id, passed through the parameter named PRODUITID.
            string query = " SELECT MvtStockDetailId FROM Cuverie.EntreeStock  "
                         + " WHERE DomaineId=@DOMAINEID AND MvtId=@PRODUITID ";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("PRODUITID", mvtId);
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If no row exists, result.Value is not
                        // assigned.
                        if (reader.Read())
                        {
                            result.Value = DataReaderHelper.GetValue<Guid>(reader, "MvtStockDetailId");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;

        }

        internal static BusinessResult<DateTime?> ChargerDatePremiereIntervention()
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();
            // The first intervention is the one with the earliest Dt in the current domain.
            string query = " SELECT TOP 1 Dt FROM Cuverie.Intervention WHERE DomaineId = @DomaineId ORDER BY Dt ASC ";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The date is read as nullable. When the domain has no interventions,
                            // no row is read and result.Value keeps its default.
                            result.Value = DataReaderHelper.GetNullableValue<DateTime>(reader, "Dt");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
