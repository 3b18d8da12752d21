using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des types de titres de mouvement.
    /// </summary>
    public class TypeTitreMouvementUIService : UIServiceListeCacheBase<TypeTitreMouvementUIService, string, TypeTitreMouvement>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<string, TypeTitreMouvement> TypeTitreMouvementCacheDescription =
            new CacheDescription<string, TypeTitreMouvement>(ObjectScope.Application);

        #endregion

        #region Chargement

        /// <summary>
        /// Donne la liste des types de titre e mouvement.
        /// </summary>
        /// <param name="br"></param>
        /// <returns>La liste des types de titre de mouvement.</returns>
        protected override IEnumerable<TypeTitreMouvement> ChargerListe(out BusinessResult br)
        {
            // Movement document types come from the server title movement service and are cached
            // once for the whole application.
            return ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerListeTypeTitreMvt(out br);
        }

        #endregion

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        protected override CacheDescription<string, TypeTitreMouvement> GetCacheDescription()
        {
            return TypeTitreMouvementCacheDescription;
        }
    }
}
