/*
 * Reads and updates the per-domain content-unit setting stored in Cuverie.ParamUniteContenu,
 * always filtered by the current domain id from CVInfos. The reader joins the setting to
 * Cuverie.Unite on the same domain and system-data code to get the matching unit id. Once that
 * session is disposed, it converts the code to an enum and fills the display fields. Hectolitre
 * gets six decimals and the UniteContenuHL resource string; every other value gets four decimals
 * and the UniteContenuL string. The writer overwrites the stored code for the domain and reports
 * whether any row changed.
 */
using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.AppLog.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Shared.Parametres;
using Lanlavik.GC.PersAGV;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour l'entité ParamUniteContenu.
    /// </summary>
    public static class ParamUniteContenuDAL
    {
        #region Méthodes publiques

        /// <summary>
        ///  Charge le paramUniteContenu
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static ParamUniteContenu ChargerParamUniteContenu(BusinessResult br)
        {
            // Stays null when the domain has no setting row, or when no unit row matches its code;
            // callers then receive null and no derived field is computed.
            ParamUniteContenu paramUniteContenu = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamUniteContenuDAL)))
            {
                string requete = @"SELECT puc.DonneeSystemeId
                                        , u.Id AS UniteId
                                FROM Cuverie.ParamUniteContenu puc
                                INNER JOIN Cuverie.Unite u
                                ON (u.DomaineId = puc.DomaineId)
                                    AND (u.DonneeSystemeId = puc.DonneeSystemeId)
                                WHERE (puc.DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read, so if the join matched several units for one
                        // code, the others are ignored.
                        if (dataReader.Read())
                        {
                            paramUniteContenu = new ParamUniteContenu()
                                                {
                                                    CodeUniteContenu = DataReaderHelper.GetStringValue(dataReader, "DonneeSystemeId"),
                                                    UniteId = DataReaderHelper.GetValue<Guid>(dataReader, "UniteId")
                                                };
                        }
                    }
                }
                // Complete is called only while the BusinessResult holds no error, so a failed
                // read leaves the session uncompleted when the using block disposes it.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The derived fields are filled after the session is disposed, and only when a row was
            // found and no error was recorded.
            if (br.IsSuccess && paramUniteContenu != null)
            {
                paramUniteContenu.UniteContenu = Lanlavik.GC.Cuverie.Parametres.UniteContenuRules.ConvertirUniteContenu(paramUniteContenu.CodeUniteContenu);
                // Every value other than Hectolitre takes the four-decimal branch, including
                // whatever the conversion returns for an unexpected code.
                if (paramUniteContenu.UniteContenu == UniteContenuEnum.Hectolitre)
                {
                    paramUniteContenu.FormatQuantiteContenu = CuverieCst.FormatTextDecimal.SIX_DECIMALES;
                    paramUniteContenu.LibelleUniteContenu = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuHL");
                    paramUniteContenu.NbDecimales = CuverieCst.NbDecimales.SIX_DECIMALES;
                }
                else
                {
                    paramUniteContenu.FormatQuantiteContenu = CuverieCst.FormatTextDecimal.QUATRE_DECIMALES;
                    paramUniteContenu.LibelleUniteContenu = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuL");
                    paramUniteContenu.NbDecimales = CuverieCst.NbDecimales.QUATRE_DECIMALES;
                }
            }
            return paramUniteContenu;
        }

        /// <summary>
        ///     Modifier le paramUniteContenu
        /// </summary>
        /// <param name="paramUniteContenu"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static bool ModifierParamUniteContenu(ParamUniteContenu paramUniteContenu, BusinessResult br)
        {
            bool res = false;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamUniteContenuDAL)))
            {
                string requete = @"UPDATE Cuverie.ParamUniteContenu SET DonneeSystemeId = @DONNEESYSTEMEID WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamUniteContenu.DonneeSystemeId.ParameterName, paramUniteContenu.CodeUniteContenu));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // True when at least one row of the domain was updated; false when the domain
                    // has no setting row, because an UPDATE never inserts one.
                    res = command.ExecuteNonQuery().CommandResult > 0;
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }
        #endregion
    }
}
