/*
 * Loads and updates the grape-quantity unit setting of the current domain. The load joins
 * Cuverie.ParamUniteRaisins to Cuverie.Unite on both the domain and the system-data id. After the
 * session is disposed and if br reports success, it converts the code through
 * UniteRaisinsRules.ConvertirUniteRaisins and fills in the display format, label and decimal
 * count. The update stores only the code, CodeUniteRaisins, and returns whether a row changed.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.DAL.ParametresSQLCommun;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun;


namespace Lanlavik.GC.Cuverie.Parametres.DAL
{   
    /// <summary>
    /// Couche d'accès à la DataBase des paramètres de l'unité de raisins.
    /// </summary>
    public static class ParamUniteRaisinsDAL
    {
        /// <summary>
        /// Charge les paramètres de l'unité de raisins.
        /// </summary>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Paramètres de l'unité de raisins</returns>
        public static ParamUniteRaisins ChargerParamUniteRaisins(BusinessResult br)
        {
            // Null when the domain has no settings row, or when no Unite row of the same domain
            // has the stored DonneeSystemeId, because the inner join then returns nothing.
            ParamUniteRaisins paramUniteRaisins = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamUniteRaisinsDAL)))
            {
                string requete = "SELECT pumr.DonneeSystemeId, u.Id AS UniteId"
                                    + " FROM Cuverie.ParamUniteRaisins pumr"
                                    + " INNER JOIN Cuverie.Unite u ON (u.DomaineId = pumr.DomaineId)"
                                        + " AND (u.DonneeSystemeId = pumr.DonneeSystemeId)"
                                    + " WHERE (pumr.DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            paramUniteRaisins = new ParamUniteRaisins();
                            // The raw code is the value that ModifierParamUniteRaisins writes
                            // back.
                            paramUniteRaisins.CodeUniteRaisins = DataReaderHelper.GetStringValue(result, "DonneeSystemeId");
                            paramUniteRaisins.UniteId = DataReaderHelper.GetValue<Guid>(result, "UniteId");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // Runs after the session has been disposed, so the derived fields are set outside data
            // access. It is skipped on failure or when nothing was read.
            if (br.IsSuccess && paramUniteRaisins != null)
            {
                paramUniteRaisins.UniteRaisins = UniteRaisinsRules.ConvertirUniteRaisins(paramUniteRaisins.CodeUniteRaisins);
                // Example: a code that converts to Kilogramme gives zero decimals, NbDecimales 0
                // and the UniteContenuKg label. Every other unit takes the else branch with two
                // decimals and the UniteContenuL label.
                if (paramUniteRaisins.UniteRaisins == UniteContenuEnum.Kilogramme)
                {
                    paramUniteRaisins.FormatQuantiteRaisins = CuverieCst.FormatTextDecimal.ZERO_DECIMALES;
                    paramUniteRaisins.LibelleUniteRaisins = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuKg");  
                    paramUniteRaisins.NbDecimales = 0;
                }
                else
                {
                    paramUniteRaisins.FormatQuantiteRaisins = CuverieCst.FormatTextDecimal.DEUX_DECIMALES;
                    paramUniteRaisins.LibelleUniteRaisins = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuL");
                    paramUniteRaisins.NbDecimales = CuverieCst.NbDecimales.DEUX_DECIMALES;
                    
                }
            }
            return paramUniteRaisins;
        }

        /// <summary>
        /// Modifie les paramètres de l'unité de raisins.
        /// </summary>
        /// <param name="paramUniteRaisins">Paramètres de l'unité de raisins</param>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Retour vrai si modifications ok</returns>
        public static bool ModifierParamUniteRaisins(ParamUniteRaisins paramUniteRaisins, BusinessResult br)
        {
            // True only when the UPDATE affects at least one row, so a domain without a settings
            // row returns false.
            bool resultat = false;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamUniteRaisinsDAL)))
            {
                string requete = "UPDATE Cuverie.ParamUniteRaisins SET DonneeSystemeId = @DONNEESYSTEMEID"
                                    + " WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    // Only the code is written. UniteId and the display fields are derived again
                    // from the join on the next load.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamUniteRaisins.DonneeSystemeId.ParameterName, paramUniteRaisins.CodeUniteRaisins));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    resultat = command.ExecuteNonQuery().CommandResult > 0;
                }
                // As in the load, the session is completed only while br reports success.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }
            return resultat;
        }
    }
}
