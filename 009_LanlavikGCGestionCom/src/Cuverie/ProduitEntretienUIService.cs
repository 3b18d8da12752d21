// Missing from the first commit, written from its caller (part 015's article interop manager, which invalidates the
// cellar's product lists after an article changes): the client cache of the cellar's maintenance products, loaded from
// the Cuverie service IProduitEntretienService (part 010), as the additional and oenological products' caches are.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les produits d'entretien de la cuverie : la liste est chargée une fois par le service et gardée en cache.</summary>
    public class ProduitEntretienUIService : UIServiceListeCacheBase<ProduitEntretienUIService, Guid, ProduitEntretien>
    {
        private static readonly CacheDescription<Guid, ProduitEntretien> _produitsEntretienCacheDescription =
            new CacheDescription<Guid, ProduitEntretien>(ObjectScope.Application);

        protected override CacheDescription<Guid, ProduitEntretien> GetCacheDescription()
        {
            return _produitsEntretienCacheDescription;
        }

        protected override BusinessResult<IEnumerable<ProduitEntretien>> ChargerListe()
        {
            BusinessResult<List<ProduitEntretien>> resultat = ServiceProviderHelper<IProduitEntretienService>.Instance.ChargerProduitsEntretiens();
            BusinessResult<IEnumerable<ProduitEntretien>> liste = new BusinessResult<IEnumerable<ProduitEntretien>> { Value = resultat.Value };
            liste.Merge(resultat);
            return liste;
        }
    }
}
