/*
 * Exposes Emballage records to the UI through a Guid-keyed, application-scope list cache filled
 * from the product service's ChargerListeEmballage. The class adds no lookups of its own, so all
 * reads go through the inherited members of the list cache base.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class EmballageUIService : UIServiceListeCacheBase<EmballageUIService, System.Guid, Emballage>
    {
        private static CacheDescription<System.Guid, Emballage> _emballageCacheDescription =
             new CacheDescription<System.Guid, Emballage>(ObjectScope.Application);

        #region Liste en cache
        protected override IEnumerable<Emballage> ChargerListe(out BusinessResult br)
        {
            // The br from the service call is passed out as is, and the list is returned without
            // any filtering.
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListeEmballage(out br);
        }
        #endregion

        #region Gestion du cache sur l'UI
        protected override CacheDescription<System.Guid, Emballage> GetCacheDescription()
        {
            return _emballageCacheDescription;

        }
        #endregion
    }
}
