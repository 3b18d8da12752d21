/*
 * Reads the harvest lots in Cuverie.LotVendange that belong to one movement id, keeping only rows
 * of the current domain, and maps each row into a LotVendange1270.
 * ChargerLotsVendangesParMouvementId opens a Connect connection, binds the domain and movement
 * parameters and runs the query. It hands each reader row to ChargerLotVendangeDepuisDataReader. A
 * SqlException is not thrown to the caller; it is passed to GcSqlExceptionHandler1270 together
 * with the caller's BusinessResult.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.GC.Cuverie;
using Lanlavik.Progiciel.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    public static class LotVendangeDAL1270
    {
        /// <summary>
        /// Charger les lots de vendange par identifiant de mouvement
        /// </summary>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        public static List<LotVendange1270> ChargerLotsVendangesParMouvementId(Guid mvtId, BusinessResult br)
        {
            // The list is created before the connection so the method always returns a list: an
            // empty one when no row matches, or only the rows read before a SqlException
            // interrupted the loop.
            List<LotVendange1270> lotsVendanges = new List<LotVendange1270>();
            using (var connection = new Connect())
            {
                String sql = " SELECT lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, "
                             + " lv.QualiteVendangeId ,lv.FamPdtId ,lv.EncepagementId ,lv.CepageId, lv.EtatVigneId, "
                             + " lv.MaterielId ,lv.TypeVendangeId ,lv.MvtId ,lv.Meteo, lv.Observations "
                             + " FROM Cuverie.LotVendange lv "
                             + " WHERE (lv.DomaineId=@DOMAINEID) AND (lv.MvtId=@MvtId "
                             + ") ";
                using (var command = connection.CreateSqlCommand(sql))
                {
                    try
                    {
                        // The domain filter comes from CVInfos.RenvoyerDomaineId, so a lot with
                        // the same MvtId under another domain is never returned.
                        command.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.LotVendange.MvtId.ParameterName, mvtId));
                        // The connection is opened only after both parameters are bound, and it
                        // must be open before ExecuteReader runs.
                        connection.Open();
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                lotsVendanges.Add(ChargerLotVendangeDepuisDataReader(dataReader));
                            }
                        }
                    }
                    catch (SqlException e)
                    {
                        // Only SqlException is caught here, and it is recorded in br while
                        // execution continues to the return. Callers must check br to tell a
                        // failure apart from a movement that has no lots. Other exception types
                        // propagate.
                        GcSqlExceptionHandler1270.Analyze(typeof(LotVendangeDAL1270), e, br);
                    }
                }
            }
            return lotsVendanges;
        }

        /// <summary>
        /// Expects a reader positioned on a row that contains every column read below by name. A
        /// property added here must also be added to the SELECT in
        /// ChargerLotsVendangesParMouvementId. Columns read through GetNullableValue feed the
        /// optional properties, and columns read through GetValue feed the ones held as plain
        /// values.
        /// </summary>
        internal static LotVendange1270 ChargerLotVendangeDepuisDataReader(SqlDataReader dataReader)
        {
            return new LotVendange1270()
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                ContenuId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenuId"),
                Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"),
                Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure"),
                EncepagementId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EncepagementId"),
                Lot = DataReaderHelper.GetStringValue(dataReader, "Lot"),
                Nr = DataReaderHelper.GetValue<int>(dataReader, "Nr"),
                Quantite = DataReaderHelper.GetValue<decimal>(dataReader, "Quantite"),
                UniteId = DataReaderHelper.GetValue<Guid>(dataReader, "UniteId"),
                CepageId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CepageId"),
                Coeff = DataReaderHelper.GetNullableValue<Double>(dataReader, "Coeff"),
                QualiteVendangeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "QualiteVendangeId"),
                FamPdtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FamPdtId"),
                EtatVigneId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EtatVigneId"),
                MaterielId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MaterielId"),
                TypeVendangeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeVendangeId"),
                MvtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MvtId"),
                Meteo = DataReaderHelper.GetStringValue(dataReader, "Meteo"),
                Observations = DataReaderHelper.GetStringValue(dataReader, "Observations")
            };
        }
    }
}
