/*
 * Reads wine traceability from the Cuverie tables through Arc rows, which link a parent content
 * (PereId) to its child contents (FilsId). Both methods build one parameterized query scoped to
 * the domain id from CVInfos.RenvoyerDomaineId, open a fresh connection, read at most the first
 * row, and pass any SqlException with a business result to GcSqlExceptionHandler.Analyze. The
 * first method gives the creation date of a child that stays in its parent's container and says
 * whether that child's initial quantity is zero or less. The second gives the earliest creation
 * date among all children, skipping those whose movement has a loss row with a DegorgementId or
 * MiseBtId.
 */
using System;
using System.Data.SqlClient;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Gère la traçabilité du vin
    /// </summary>
	public static class TraçabiliteDAL1270
	{
        /// <summary>
        /// Donner la date de descendance de contenu dans un contenant.
        /// </summary>
        /// <param name="contenuId">Id du contenu fille</param>
        /// <param name="estDescendantVide">Vrai si la descendance du contenu dans un contenant est vide</param>
        /// <returns>La date de descendance du contenu dans un contenant.</returns>
       public static BusinessResult<DateTime?> DonnerDateDescendanceContenuDansUnContenant(Guid contenuId, out bool estDescendantVide)
       {
            BusinessResult<DateTime?> br = new BusinessResult<DateTime?>();
            estDescendantVide = false;
            // A child is kept only when its ContenantId equals the parent's, so a transfer into
            // another container does not count; with no ORDER BY, which matching child is read
            // first is up to the database.
            string requete = @"SELECT contFils.DtCreation, contFils.QuantiteInitiale " +
                "FROM Cuverie.Arc arc " +
                "INNER JOIN Cuverie.Contenu contPere ON (contPere.DomaineId=arc.DomaineId) AND (contPere.Id=arc.PereId) " +
                "INNER JOIN Cuverie.Contenu contFils ON (contFils.DomaineId=arc.DomaineId) AND (contFils.Id=arc.FilsId) " +
                "WHERE (arc.DomaineId = @DOMAINEID) AND (arc.PereId=@PEREID) AND (contPere.ContenantId=contFils.ContenantId)";

            using (Connect cn = new Connect())
            using (SqlCommand cmd = cn.CreateSqlCommand(requete))
            {
                try
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@PEREID", contenuId));

                    cn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // With no matching row, Value stays unset and estDescendantVide stays
                        // false.
                        if (reader.Read())
                        {
                            br.Value = reader.GetValue<DateTime>("DtCreation");
                            // A quantity of 0 or below marks the descendant as empty, e.g. 0 gives
                            // true and 12.5 gives false.
                            estDescendantVide = reader.GetValue<decimal>("QuantiteInitiale") <= 0;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The error is written into br instead of propagating, and br is still
                    // returned to the caller.
                    GcSqlExceptionHandler.Analyze(typeof(TraçabiliteDAL1270), ex, br);
                }
            }

            return br;
        }

        /// <summary>
        /// Donner la date de vidage d'un contenu
        /// </summary>
        /// <param name="contenuId">Id du contenu</param>
        /// <param name="br">business result</param>
        /// <returns>La date de vidage d'un contenu</returns>
        public static DateTime? DonnerDateVidageContenu(Guid contenuId, BusinessResult br)
        {
            DateTime? dtMinMvt = null;

            // The LEFT JOIN keeps movements that have no loss row at all, since the null tests on
            // p then pass.
            string requete = 
                @"SELECT MIN(cont.DtCreation) AS DtCreationMin " +
                "FROM Cuverie.Contenu cont " +
                "INNER JOIN Cuverie.Arc arc ON (arc.DomaineId = cont.DomaineId) AND (arc.FilsId = cont.Id) " +
                "INNER JOIN Cuverie.Mvt m ON (m.DomaineId = arc.DomaineId) AND (m.Id = arc.MvtId) " +
                "LEFT JOIN Cuverie.Perte p ON (p.DomaineId = m.DomaineId) AND (p.MvtId = m.Id) " +
                "WHERE (arc.DomaineId = @DOMAINEID) AND (arc.PereId = @PEREID) AND (p.DegorgementId IS NULL) AND (p.MiseBtId IS NULL)";

            using (Connect cn = new Connect())
            using (SqlCommand cmd = cn.CreateSqlCommand(requete))
            {
                try
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Arc.PereId.ParameterName, contenuId));

                    cn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // MIN over no rows still returns one row holding NULL, so a content
                            // without a qualifying child yields null.
                            dtMinMvt = reader.GetNullableValue<DateTime>("DtCreationMin");
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The error is recorded in the caller's br and null is returned, so null alone
                    // does not show whether the query ran.
                    GcSqlExceptionHandler.Analyze(typeof(TraçabiliteDAL1270), ex, br);
                }
            }

            return dtMinMvt;
        }
	}
}
