// Missing from the first commit, written from its callers (part 015's GRC category form and planning list): the
// GRC categories cached per company, the list and one category read through the GRC service.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class CategorielUIService : UIServiceListeCacheBase<CategorielUIService, Guid, Categorie>
    {
        private static readonly CacheDescription<Guid, Categorie> CategorieCacheDescription = new CacheDescription<Guid, Categorie>(ObjectScope.Entreprise); // no file shows this value; chosen

        protected override CacheDescription<Guid, Categorie> GetCacheDescription()
        {
            return CategorieCacheDescription;
        }

        protected override BusinessResult<IEnumerable<Categorie>> ChargerListe()
        {
            return ServiceProviderHelper<IGRCService>.Instance.ChargerListeCategories();
        }

        protected override BusinessResult<Categorie> ChargerElement(Guid key)
        {
            return ServiceProviderHelper<IGRCService>.Instance.ChargerCategorie(key);
        }
    }
}
