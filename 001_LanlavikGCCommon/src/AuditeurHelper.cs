using System;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Counter updates are best effort. A service failure must never interrupt the user action
    /// being counted.
    /// </summary>
    public static class AuditeurHelper
    {
        /// <summary>
        /// Incrementer le comptur de l'auditeur.
        /// </summary>
        /// <param name="codeCompteur">Le code du champs a incrementer</param>
        public static void IncrementerCompteurAuditeur(string codeCompteur)
        {
            try
            {
                // Any exception from the service is swallowed here, so callers need no try block.
                ServiceProviderHelper<IAuditeurService>.Instance.IncrementerCompteur(codeCompteur);
            }
            catch (Exception)
            { }
      
        }

      
    }
}
