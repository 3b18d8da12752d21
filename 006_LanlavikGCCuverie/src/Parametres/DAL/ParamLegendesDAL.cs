/*
 * Reads and writes the legend settings of the current domain in Cuverie.ParamLegendes: the
 * fill-level display flag and the id of the current legend. Each method opens a
 * GCDataAccessSession on a BusinessResult, filters by CVInfos.RenvoyerDomaineId and completes the
 * session only when that result reports success. The flag methods take the caller's br and return
 * the value directly. The current-legend methods create their own BusinessResult and return it,
 * with the id in its Value for the read. Both UPDATE statements change an existing row and never
 * insert one.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Couche d'accès à la DataBase des paramètres des légendes.
    /// </summary>
    public static class ParamLegendesDAL
    {
        /// <summary>
        /// Charge les paramètres des légendes.
        /// </summary>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Paramètres des légendes</returns>
        public static ParamLegendes ChargerParamLegendes(BusinessResult br)
        {
            // Null when the domain has no row in ParamLegendes.
            ParamLegendes paramLegendes = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamLegendesDAL)))
            {
                string requete = "SELECT VoirNiveauRemplissage FROM Cuverie.ParamLegendes WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        // Only the first row matched by the domain filter is used.
                        if (result.Read())
                        {
                            paramLegendes = new ParamLegendes();
                            paramLegendes.VoirNiveauRemplissage = DataReaderHelper.GetValue<bool>(result, "VoirNiveauRemplissage");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return paramLegendes;
        }

        /// <summary>
        /// Modifie les paramètres des légendes.
        /// </summary>
        /// <param name="paramLegendes">Paramètres des légendes</param>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Retour vrai lsi modifications ok</returns>
        public static bool ModifierParamLegendes(ParamLegendes paramLegendes, BusinessResult br)
        {
            // Becomes true only if the UPDATE reports at least one affected row, so a domain with
            // no settings row returns false.
            bool resultat = false;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamLegendesDAL)))
            {
                string requete = "UPDATE Cuverie.ParamLegendes SET VoirNiveauRemplissage = @VOIRNIVEAUREMPLISSAGE"
                                    + " WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamLegendes.VoirNiveauRemplissage.ParameterName, paramLegendes.VoirNiveauRemplissage));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    resultat = command.ExecuteNonQuery().CommandResult > 0;
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }                
           
            return resultat;
        }

        /// <summary>
        /// Donne l'identifiant de la légende courante.
        /// </summary>
        /// <returns>La valeur de l'identifiant ou null si aucune légende courante</returns>
        public static BusinessResult<Guid?> DonnerLegendeCouranteId()
        {
            // Created here and handed to the session, so the caller gets the outcome and the id
            // through this one object.
            BusinessResult<Guid?> resultat = new BusinessResult<Guid?>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(ParamLegendesDAL)))
            {
                string requete = "SELECT LegendeCouranteId FROM Cuverie.ParamLegendes WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        // If no row exists for the domain, Value is never assigned.
                        // GetNullableValue is used because the column may hold no legend, which
                        // the method documents as a null result.
                        if (result.Read())
                        {
                            resultat.Value = DataReaderHelper.GetNullableValue<Guid>(result, "LegendeCouranteId");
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
        /// Sauvegarde l'identifiant de la légende courante.
        /// </summary>
        /// <param name="legendeCouranteId">l'identifiant de la légende à sauvegarder</param>
        /// <returns>Résultat de la sauvegarde</returns>
        public static BusinessResult SauverLegendeCouranteId(Guid? legendeCouranteId)
        {
            // Shared with the session and returned, so the caller reads the outcome of the save
            // from it.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(ParamLegendesDAL)))
            {
                string requete = "UPDATE Cuverie.ParamLegendes SET LegendeCouranteId = @LEGENDECOURANTEID"
                    + " WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    // The nullable id is bound as received, and no check is made that it matches
                    // an existing legend.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamLegendes.LegendeCouranteId.ParameterName, legendeCouranteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // The affected-row count is not examined, so updating zero rows is not told
                    // apart from updating one.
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
