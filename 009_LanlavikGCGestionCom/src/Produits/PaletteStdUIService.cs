/*
 * Caches PaletteStd records one at a time, keyed by Guid and held per session, each loaded on
 * demand from the product service by its id. No full list is loaded.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class PaletteStdUIService : UIServiceCacheBase<PaletteStdUIService, Guid, PaletteStd>
    {
        private static CacheDescription<Guid, PaletteStd> _paletteStdCacheDesscription =
             new CacheDescription<Guid, PaletteStd>(ObjectScope.Session);

        #region Gestion du cache sur l'UI
        protected override CacheDescription<Guid, PaletteStd> GetCacheDescription()
        {
            return _paletteStdCacheDesscription;
        }

        /// <summary>
        /// Gets the key of a single record and fetches only that one through
        /// ChargerPaletteStdParId, passing its br back out.
        /// </summary>
        protected override PaletteStd ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerPaletteStdParId(key, out br);
        }
        #endregion
    }
}
