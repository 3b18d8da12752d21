// Missing from the first commit, written from its callers (part 015's bottling additions: the liqueur lines read a
// content's product label, the liqueur lookup takes the products marked as bottling liqueur): the client cache of the
// cellar's products, loaded once from the Cuverie service IProduitService (part 010, hosted by the GC server start); a
// filtered list is the cached one kept as the filter says (part 013 ProduitLookupFilterRules).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie
{
    /// <summary>Les produits de la cuverie, chargés une fois.</summary>
    public class ProduitUIService : UIServiceListeCacheBase<ProduitUIService, Guid, Produit>
    {
        private static readonly CacheDescription<Guid, Produit> _produitsCacheDescription = new CacheDescription<Guid, Produit>(ObjectScope.Session);

        protected override CacheDescription<Guid, Produit> GetCacheDescription()
        {
            return _produitsCacheDescription;
        }

        protected override IEnumerable<Produit> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerProduits(out br);
        }

        /// <summary>Les produits visibles qui répondent au filtre.</summary>
        public IEnumerable<Produit> DonnerListeVisible(ProduitLookupFilter filtre, out BusinessResult br)
        {
            IEnumerable<Produit> produits = DonnerListeVisible(out br);
            return produits == null || !br.IsSuccess ? new List<Produit>() : ProduitLookupFilterRules.FiltrerListeProduits(produits, filtre);
        }
    }
}
