using System;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe donnant les infos d'identifications nécessitées par le ClientPackage
    /// </summary>
    public class GCByCodeAuthenticationInfoProvider : IByCodeAuthenticationInfoProvider
    {
        /// <summary>
        /// Static, so the pending re-login data is shared by all instances of the provider.
        /// </summary>
        static ByCodeAuthenticationInfo _byCodeAuthenticationInfo;

        /// <summary>
        /// définit les informations pour une repaire par code
        /// </summary>
        /// <param name="userLogin">Login saisit par l'utilisateur.</param>
        /// <param name="userPass">Mot passe de l'utilisateur.</param>
        public static void SetAuthenticationInfoPourReentrer(string userLogin, string userPass)
        {
            if (_byCodeAuthenticationInfo == null)
            {
                _byCodeAuthenticationInfo = new ByCodeAuthenticationInfo();
            }

            if (_byCodeAuthenticationInfo.AuthenticationInfo == null)
            {
                _byCodeAuthenticationInfo.AuthenticationInfo = new ClientAuthenticationInfo();
            }

            // Only login and password are set; domain and client values written by
            // SetDomainInfoPourReentrer are kept.
            _byCodeAuthenticationInfo.AuthenticationInfo.UserLogin = userLogin;
            _byCodeAuthenticationInfo.AuthenticationInfo.UserPass = userPass;
        }

        /// <summary>
        /// Met à jour les informations du domaine (en cas de clic à gauche)
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="clientId">Le client</param>
        /// <param name="dataSetLabel">Le DataSetLabel</param>
        public static void SetDomainInfoPourReentrer(int domainId, string clientId, string dataSetLabel)
        {
            if (_byCodeAuthenticationInfo == null)
            {
                _byCodeAuthenticationInfo = new ByCodeAuthenticationInfo();
            }

            // Creates the holder on demand so this call and SetAuthenticationInfoPourReentrer can
            // run in either order.
            _byCodeAuthenticationInfo.DomainDataSetLabel = dataSetLabel;

            if (_byCodeAuthenticationInfo.AuthenticationInfo == null)
            {
                _byCodeAuthenticationInfo.AuthenticationInfo = new ClientAuthenticationInfo();
            }

            _byCodeAuthenticationInfo.AuthenticationInfo.DomainId = domainId;
            _byCodeAuthenticationInfo.AuthenticationInfo.ClientId = clientId;
        }

        /// <inheriteddoc />
        public ByCodeAuthenticationInfo GetAuthenticationInfo()
        {
            var authInfo = new ByCodeAuthenticationInfo();
            if (_byCodeAuthenticationInfo != null)
            {
                // Copie les informations
                authInfo.DomainDataSetLabel = _byCodeAuthenticationInfo.DomainDataSetLabel;
                // The same AuthenticationInfo object is handed over, not a copy.
                authInfo.AuthenticationInfo = _byCodeAuthenticationInfo.AuthenticationInfo;

                // réinitialise la fonction de reconnexion si on a le login et l'id domaine (via le paramètre de lancement)
                _byCodeAuthenticationInfo = null;
            }

            // The stored data is single-use: the first call gets it and later calls get an empty
            // ByCodeAuthenticationInfo until it is set again.
            return authInfo;
        }
    }
}
