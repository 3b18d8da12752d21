/*
 * Sets, for one site within the current domain, the flag saying whether decentralised-entry
 * parameters should be sent. The update runs inside a session that shares the result object, and
 * the session is completed only if that result still reports success afterwards.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Déclaration de la classe <see cref="SaisieDecentraliseeDAL" />.
    /// </summary>
    public static class SaisieDecentraliseeDAL
    {
        /// <summary>
        /// Permet de mettre à jour l'indicateur d'envoi recommandé des paramètres de saisie décentralisée pour un site
        /// </summary>
        /// <returns><see cref="BusinessResult" /> fonction </returns>
        public static BusinessResult MettreAJourEnvoiParamRecommande(bool doitEnvoyerParamSD, Guid siteId)
        {
            BusinessResult result = new BusinessResult();
            const string requeteUpdate = "UPDATE GCGestCom.ParamSD" +
                                         " SET EnvoiParamRecommande = @EnvoiParamRecommande" +
                                         " WHERE DomaineId = @DomaineId" +
                                         " AND SiteId = @SiteId ";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieDecentraliseeDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteUpdate))
                {
                    // The domain comes from GCService, not from the caller, so only rows of the
                    // current domain can change. If no row matches both domain and site, nothing
                    // is updated and no row is added.
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("SiteId", siteId);
                    command.SetParam("EnvoiParamRecommande", doitEnvoyerParamSD);
                    command.ExecuteNonQuery();
                }

                // The session was given this same result, and its success flag is the only check
                // made before completing.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
