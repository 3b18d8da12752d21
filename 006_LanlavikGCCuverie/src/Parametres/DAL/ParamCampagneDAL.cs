/*
 * Reads and updates the single campaign settings row of Cuverie.ParamCampagne for the domain
 * returned by CVInfos.RenvoyerDomaineId(). The settings are the start month, an optional harvest
 * period and a flag for managing that period. Each method opens a GCDataAccessSession tied to the
 * caller's BusinessResult, runs one command, and completes the session only when that result still
 * reports success. The update never creates the row, so it only has an effect once the domain's
 * row exists.
 */
using System;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParamCampagneDAL
    {
        /// <summary>
        /// Chargement des paramètres de campagne
        /// </summary>
        public static ParamCampagne ChargerParamCampagne(BusinessResult br)
        {
            // Stays null when the domain has no settings row, so callers must handle a null
            // result.
            ParamCampagne paramCampagne = null;

            using (var gcDataSession = new GCDataAccessSession(br, typeof(ParamCampagneDAL)))
            {
                string sql = "SELECT MoisDebut, DateDebutPeriodeVendange, DateFinPeriodeVendange, GestionPeriodeVendangeActive " +
                           "FROM Cuverie.ParamCampagne WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = sqlAccess.ExecuteReader())
                    {
                        // Only the first row is mapped. The harvest period dates are read as
                        // nullable values, while MoisDebut and GestionPeriodeVendangeActive are
                        // read as required values.
                        if (dataReader.Read())
                        {
                            paramCampagne = new ParamCampagne
                            {
                                MoisDebut = DataReaderHelper.GetValue<int>(dataReader, "MoisDebut"),
                                DateDebutPeriodeVendange = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DateDebutPeriodeVendange"),
                                DateFinPeriodeVendange = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DateFinPeriodeVendange"),
                                GestionPeriodeVendangeActive = DataReaderHelper.GetValue<bool>(dataReader, "GestionPeriodeVendangeActive"),
                            };
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }

            return paramCampagne;
        }

        /// <summary>
        /// Modification des paramètres de campagne
        /// </summary>
        public static bool ModifierParamCampagne(ParamCampagne paramCampagne, BusinessResult br)
        {
            bool success = false;

            using (var gcDataSession = new GCDataAccessSession(br, typeof(ParamCampagneDAL)))
            {
                // Every column is overwritten on each call, so a null date in the object clears
                // the date stored for the domain.
                string sql = "UPDATE Cuverie.ParamCampagne SET MoisDebut = @MOISDEBUT, DateDebutPeriodeVendange = @DateDebutPeriodeVendange, DateFinPeriodeVendange = @DateFinPeriodeVendange, GestionPeriodeVendangeActive = @GestionPeriodeVendangeActive WHERE (DomaineId = @DOMAINEID)";
                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamCampagne.MoisDebut.ParameterName, paramCampagne.MoisDebut));
                    // A missing date is passed as a typed null DateTime?, so the column is set to
                    // NULL rather than keeping its previous value.
                    if (paramCampagne.DateDebutPeriodeVendange.HasValue)
                    {
                        sqlAccess.SetParam("@DateDebutPeriodeVendange", paramCampagne.DateDebutPeriodeVendange.Value);
                    }
                    else
                    {
                        sqlAccess.SetParam("@DateDebutPeriodeVendange", (DateTime?)null);
                    }
                    if (paramCampagne.DateFinPeriodeVendange.HasValue)
                    {
                        sqlAccess.SetParam("@DateFinPeriodeVendange", paramCampagne.DateFinPeriodeVendange.Value);
                    }
                    else
                    {
                        sqlAccess.SetParam("@DateFinPeriodeVendange", (DateTime?)null);
                    }
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter("@GestionPeriodeVendangeActive", paramCampagne.GestionPeriodeVendangeActive));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // False when the domain has no settings row, since the UPDATE then matches
                    // nothing and no insert follows.
                    success = sqlAccess.ExecuteNonQuery().CommandResult > 0;
                }
                // As in the load, Complete is skipped when the BusinessResult reports failure, and
                // the session is disposed without it.
                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }

            return success;
        }
    }
}
