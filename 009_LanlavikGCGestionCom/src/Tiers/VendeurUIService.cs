using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI pour les <see cref="Vendeur"/>.
    /// </summary>
    public class VendeurUIService : UIServiceListeCacheBase<VendeurUIService, Guid, Vendeur>
    {
        /// <summary>
        /// The cache is static and shared by every instance, with Session scope.
        /// </summary>
        private static CacheDescription<Guid, Vendeur> VendeurCacheDescription = new CacheDescription<Guid, Vendeur>(ObjectScope.Session);

        protected override CacheDescription<Guid, Vendeur> GetCacheDescription()
        {
            return VendeurCacheDescription;
        }

        protected override IEnumerable<Vendeur> ChargerListe(out BusinessResult br)
        {
            // The result of the service call is handed to the caller, so its errors reach it.
            var brListe = ServiceProviderHelper<IVendeurService>.Instance.ChargerListeVendeurs();
            br = brListe;
            return brListe.Value;
        }
    }
}
