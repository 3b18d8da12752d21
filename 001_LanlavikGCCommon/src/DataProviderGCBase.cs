using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Base for data providers that preload caches from a request object. The provider has
    /// application scope.
    /// </summary>
    public abstract class DataProviderGCBase<TSelf, TRequetesCache> : BusinessDataProviderBase
        where TSelf : DataProviderGCBase<TSelf, TRequetesCache>, new()
        where TRequetesCache : RequetesCacheBase
    {
        /// <summary>
        /// Description par défaut du fournisseur de données.
        /// </summary>
        public static BusinessDataProviderDescription<TSelf> DefaultDescription = new BusinessDataProviderDescription<TSelf>(ObjectScope.Application);

        /// <summary>
        /// Called only when RechercherDonneesManquantes returns true.
        /// </summary>
        protected abstract void ChargerRequetesCache(TRequetesCache requetesCache, out BusinessResult br);

        protected abstract bool RechercherDonneesManquantes(TRequetesCache requetesCache);

        /// <summary>
        /// Charger les donnéees dans les différents services, à partir de l'objet requête 
        /// </summary>
        /// <param name="requetesCache">Objet requête qui contient les requêtes remplies et à charger</param>
        /// <param name="br">Résultat de la requête en sortie de méthode</param>
        public void ChargerCache(TRequetesCache requetesCache, out BusinessResult br)
        {
            // When nothing is missing, the server is not called and an empty success result is
            // returned.
            if (RechercherDonneesManquantes(requetesCache))
            {
                ChargerRequetesCache(requetesCache, out br);
            }
            else
            {
                br = new BusinessResult();
            }
        }
    }
}
