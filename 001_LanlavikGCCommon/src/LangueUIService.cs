using Lanlavik.GC.UIContracts;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

using Lanlavik.ServiceModel;
using GC.Common.Rules;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe autour de la gestion des données fixes
    /// </summary>
    public class LangueUIService : UIServiceListeCacheBase<LangueUIService, string, Langue>
    {
        /// <summary>
        /// Service de mise en cache pour la gestion du cache des langues.
        /// </summary>
        private static CacheDescription<string, Langue> _langueCacheDescription = new CacheDescription<string, Langue>(ObjectScope.Static);


        /// <summary>
        /// Obtenir la description du cache.
        /// </summary>
        protected override CacheDescription<string, Langue> GetCacheDescription()
        {
            // The description is a single static instance, so every LangueUIService shares one
            // language cache for the life of the process.
            return _langueCacheDescription;
        }


        /// <summary>
        /// Méthode pour charger les langues
        /// </summary>
        protected override BusinessResult<System.Collections.Generic.IEnumerable<Langue>> ChargerListe()
        {
            // Le service Ecran est dans le module commun de GC : Le module n'est pas activable que lorsque les données sont accédées, il y a risque si le service est statique
            return ServiceProviderHelper<IDonneesFixesCommunService>.Instance.ChargerListeLangue();
        }
    }
}
