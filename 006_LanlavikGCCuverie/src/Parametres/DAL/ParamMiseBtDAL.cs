/*
 * Loads and saves the automatic bottling-numbering flag of the current domain in
 * Cuverie.ParamMiseBt. Each method creates its own BusinessResult, passes it to a
 * GCDataAccessSession and completes the session only when that result still reports success. The
 * load returns the settings in the result's Value.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// DAL des paramètres de mise en bouteille
    /// </summary>
    public static class ParamMiseBtDAL
    {
        /// <summary>
        /// Charge les paramètres de mise en bouteille
        /// </summary>
        /// <returns>Les paramètres de mise en bouteille</returns>
        public static BusinessResult<ParamMiseBt> ChargerParamMiseBt()
        {
            BusinessResult<ParamMiseBt> resultat = new BusinessResult<ParamMiseBt>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(ParamMiseBtDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("SELECT NumerotationAutomatique FROM Cuverie.ParamMiseBt WHERE DomaineId = @DOMAINEID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        // Value stays unassigned when the domain has no row, so callers must test
                        // it as well as IsSuccess.
                        if (result.Read())
                        {
                            resultat.Value = new ParamMiseBt();
                            resultat.Value.NumerotationAutomatique = DataReaderHelper.GetValue<bool>(result, "NumerotationAutomatique");
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Sauvegarde les paramètres en base
        /// </summary>
        /// <param name="paramMiseBt">Les paramètres à sauvegarder</param>
        /// <returns>Le résultat de la sauvegarde</returns>
        public static BusinessResult SauverParamMiseBt(ParamMiseBt paramMiseBt)
        {            
            // Shared with the session and returned, so the caller reads the outcome of the save
            // from it.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(ParamMiseBtDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("UPDATE Cuverie.ParamMiseBt SET NumerotationAutomatique = @NUMEROTATIONAUTOMATIQUE WHERE DomaineId = @DOMAINEID"))
                {
                    // Parameters are matched to the SQL by name, so the domain id can be added
                    // before the flag.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamMiseBt.NumerotationAutomatique.ParameterName, paramMiseBt.NumerotationAutomatique));                    
                    // The affected-row count is not read, so a save that matches no row is not
                    // reported to the caller.
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return resultat;
         }
    }
}
