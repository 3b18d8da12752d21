/*
 * Decides whether starting inventories still have to be imported for the current domain. It counts
 * the Cuverie.Intervention rows whose movement type is InventaireDeDepart, and the import is
 * needed only when that count is zero. The query runs inside a GCDataAccessSession tied to the
 * returned BusinessResult. The session is completed only while that result is still successful.
 */
using System;

using sc = Lanlavik.GC.Common;
using sd = Lanlavik.Data;
using sds = Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Inventaire.DAL
{
    /// <summary>
    /// Classe d'accès aux données concernant l'import des inventaires
    /// </summary>
    public static class ImportInventairesDAL
    {
        /// <summary>
        /// Obtient le statut d'import des inventaires, càd si l'on doit effectuer l'import des inventaires ou non.
        /// </summary>
        /// <returns>BusinessResult de type bool</returns>
        public static sd.BusinessResult<bool> ObtenirStatutImportInventaires()
        {
            sd.BusinessResult<bool> result = new sd.BusinessResult<bool>();
            bool isImportNeeded = false;

            // The session takes the result object, so errors raised while running the query are
            // expected to end up in result rather than be thrown here.
            using (sc.GCDataAccessSession session = new sc.GCDataAccessSession(result, typeof(ImportInventairesDAL)))
            {
                string strComm = @"SELECT COUNT(i.Id) AS NbInventairesDepart"
                                    + @" FROM Cuverie.Intervention i"
                                    + @" WHERE (DomaineId = @DOMAINEID)"
                                    + @" AND (i.TypeMvtId = @TYPEMVTID)";

                using (sds.DataAccessCommand cmd = session.CreateSqlCommand(strComm))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("TYPEMVTID", CuverieCst.TypeMvt.InventaireDeDepart);

                    using (sds.DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // A COUNT with no GROUP BY returns exactly one row. If no row is read
                        // anyway, isImportNeeded keeps its default of false.
                        if (reader.Read())
                        {
                            int? nbInventaireDepart = sd.DataReaderHelper.GetNullableValue<int>(reader, "NbInventairesDepart");
                            // The count is read as a nullable int, and a null compared to 0 is
                            // false. So a count of 0 gives true, a count of 3 gives false, and a
                            // NULL gives false.
                            isImportNeeded = (nbInventaireDepart == 0) ? true : false;
                        }
                    }
                    // Value is assigned even when no row was read, so callers always get a bool
                    // and never an unset value.
                    result.Value = isImportNeeded;
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
    }
}
