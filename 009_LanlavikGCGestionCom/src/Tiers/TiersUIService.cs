using System;
using System.ComponentModel.Composition;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de service des tiers<br/>
    /// Un tiers est soit un client, un fournisseur, ou bien un représentant fiscal
    /// </summary>
    [Export(typeof(MIBEVIOService))]
    public class TiersUIService : UIServiceCacheBase<TiersUIService, Guid, Tiers>
    {
        /// <summary>
        /// Third parties are cached per folder (Dossier scope), keyed by their Guid.
        /// </summary>
        private static CacheDescription<Guid, Tiers> TiersCacheDescription = new CacheDescription<Guid, Tiers>(ObjectScope.Dossier);

        protected override CacheDescription<Guid, Tiers> GetCacheDescription()
        {
            return TiersCacheDescription;
        }

        /// <summary>
        /// Called by the base cache when a key is missing; it fetches a single third party from the
        /// back-end service.
        /// </summary>
        protected override Tiers ChargerElement(Guid key, out BusinessResult br)
        {
           return ServiceProviderHelper<ITiersService>.Instance.ChargerTiersParId(key,out br);
        }
    }
}
