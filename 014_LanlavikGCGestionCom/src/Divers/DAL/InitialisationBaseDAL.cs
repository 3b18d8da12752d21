using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Déclaration de la classe <see cref="InitialisationBaseDAL" />.
    /// </summary>
    public static class InitialisationBaseDAL
    {
        /// <summary>
        /// Permet de mettre à jour le domaine des différents périmètre en base de données
        /// </summary>
        /// <returns><see cref="BusinessResult" /> fonction </returns>
        public static BusinessResult MiseAJourDomainePerimetre()
        {
            BusinessResult result = new BusinessResult();
            // Only scope rows still on domain 1 are moved, so rows already on another domain keep
            // theirs. If the current domain is 1, nothing changes.
            const string requeteUpdate = " UPDATE CFGIP.Perimetre " +
                                          " SET DomaineId = @DOMAINEID " +
                                          " WHERE DomaineId = 1 ";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InitialisationBaseDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteUpdate))
                {
                    // The domain is read at call time, so every matching row gets the domain
                    // current for this session.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                // The session is completed only when the update left the result successful.
                // Otherwise it is disposed uncompleted and nothing is committed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
