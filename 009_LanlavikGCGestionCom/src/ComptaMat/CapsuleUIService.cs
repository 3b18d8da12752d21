using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Client service of the capsules (written from its callers: the product data provider, the
    /// ComptaMat and stock screens). The whole list is cached; a list of one kind is asked of the
    /// product service (IProduitService.ChargerListeCapsule), which selects by the flags given.
    /// </summary>
    public partial class CapsuleUIService : UIServiceListeCacheBase<CapsuleUIService, Guid, Capsule>
    {
        private static readonly CacheDescription<Guid, Capsule> CapsuleCacheDescription = new CacheDescription<Guid, Capsule>(ObjectScope.Session);

        protected override CacheDescription<Guid, Capsule> GetCacheDescription()
        {
            return CapsuleCacheDescription;
        }

        protected override IEnumerable<Capsule> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum.Tous, out br);
        }

        /// <summary>The capsules of the kinds given (flags), from the server.</summary>
        public List<Capsule> DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum typeCapsuleListe, out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListeCapsule(typeCapsuleListe, out br);
        }
    }
}
