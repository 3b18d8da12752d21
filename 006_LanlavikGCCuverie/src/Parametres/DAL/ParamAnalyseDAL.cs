/*
 * Reads and writes the tasting profile id kept for the current domain in Cuverie.ParamAnalyse.
 * Both methods open a GCDataAccessSession bound to their BusinessResult and filter on the domain
 * id from CVInfos.RenvoyerDomaineId(). They complete the session only while that result is still
 * successful. Loading leaves Value unset when the domain has no row, and saving sends a single
 * update-then-insert batch.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Entities;
using IW.Data;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParamAnalyseDAL
    {
        public static BusinessResult<ParamAnalyse> ChargerParamAnalyse()
        {
            var result = new BusinessResult<ParamAnalyse>();
            var query = "SELECT ProfilDegustationId FROM Cuverie.ParamAnalyse WHERE DomaineId = @DOMAINEID";
            // The session takes result so that database errors raised inside it are reported
            // there, which is what the IsSuccess check below reads.
            using (var session = new GCDataAccessSession(result, typeof(ParamAnalyseDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(parameterName: ParametresSQLCommun.Domaine.DomaineId.ParameterName, parameterValue: CVInfos.RenvoyerDomaineId()));
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; with no row for the domain, result.Value
                        // keeps its default and the caller gets no ParamAnalyse.
                        if (reader.Read())
                        {
                            result.Value = new ParamAnalyse
                            {
                                EditionDegustationProfilId = reader.GetNullableValue<Guid>("ProfilDegustationId")
                            };
                        }
                    }
                }
                // Completion is skipped when an error was recorded in result while the session was
                // open.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        public static BusinessResult SauverEditionDegustationProfilMesuresId(Guid? profilMesuresId)
        {
            var result = new BusinessResult();
            var queryUpdate = "UPDATE Cuverie.ParamAnalyse SET ProfilDegustationId = @ProfilDegustationId WHERE DomaineId = @DOMAINEID";
            // Because update and insert are sent as one batch, the first save for a domain creates
            // its row and every later save overwrites it.
            queryUpdate = queryUpdate + " if @@rowcount = 0 and @@error = 0 " + // on ajoute une ligne si l'update ne fait rien
                          "INSERT INTO Cuverie.ParamAnalyse (DomaineId, ProfilDegustationId) values (@DOMAINEID, @ProfilDegustationId)";
            using (var session = new GCDataAccessSession(result, typeof(ParamAnalyseDAL)))
            {
                using (var cmd = session.CreateSqlCommand(queryUpdate))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(parameterName: ParametresSQLParametres.ParamAnalyse.ProfilDegustationId.ParameterName, parameterValue: profilMesuresId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(parameterName: ParametresSQLCommun.Domaine.DomaineId.ParameterName, parameterValue: CVInfos.RenvoyerDomaineId()));
                    cmd.ExecuteNonQuery();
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
