/*
 * Caches product descriptions under an EntityKey that carries a ProduitId and a Langue. A miss for
 * one language fetches every description of the product through ArticleInteropServiceProxy. The
 * matching language is returned, and the other languages go into the cache.
 * DonnerListeProduitDescription returns every cached description of a product when at least one is
 * present. Otherwise it loads the product's descriptions and caches them all.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitDescriptionUIService : UIServiceCacheBase<ProduitDescriptionUIService, EntityKey, ProduitDescription>
    {
        //Déclaration de la description du cache
        private static CacheDescription<EntityKey, ProduitDescription> _produitDescriptionCacheDescription = new CacheDescription<EntityKey, ProduitDescription>()
        {
        };

        //Remplissage de la description du cache
        protected override CacheDescription<EntityKey, ProduitDescription> GetCacheDescription()
        {
            return _produitDescriptionCacheDescription;
        }

        protected override ProduitDescription ChargerElement(EntityKey key, out BusinessResult br)
        {
            br = new BusinessResult();
            // A null or empty ProduitId makes no remote call and returns null with a fresh
            // BusinessResult.
            if (!GuidHelper.IsNullOrEmpty((System.Guid)key["ProduitId"]))
            {
                var produitDescriptions = ArticleInteropServiceProxy.Instance.ChargerDescriptionsProduit((System.Guid)key["ProduitId"], out br);
                if (produitDescriptions != null && produitDescriptions.Count > 0)
                {
                    ProduitDescription langue = null;
                    // Example: for a product with FR, EN and DE and a key asking for EN, FR and DE
                    // are added to Cache and EN is returned without being added here. If two items
                    // share the requested language, the last one wins.
                    foreach (var item in produitDescriptions)
                    {
                        if (item.Langue == (string)key["Langue"])
                        {
                            langue = item;
                        }
                        else
                        {
                            Cache.Add(item);
                        }
                    }
                    // The result is null when no item matches the language, even though the other
                    // languages were cached just above.
                    return langue;
                }
            }
            return null;
        }

        public List<ProduitDescription> DonnerListeProduitDescription(System.Guid produitId, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ProduitDescription> produitDescriptions;
            // Any cached description of the product counts as a hit. The cached subset is returned
            // as it stands, so a product with only some languages cached yields just those.
            if (Cache.Values.Any(d => d.ProduitId.Equals(produitId)))
            {
                produitDescriptions = Cache.Values.Where(d => d.ProduitId.Equals(produitId)).ToList();
            }
            else
            {
                // On a miss, br comes from the proxy, and the loaded list is returned as it is,
                // whether null, empty or full.
                produitDescriptions = ArticleInteropServiceProxy.Instance.ChargerDescriptionsProduit(produitId, out br);
                if (produitDescriptions != null && produitDescriptions.Count > 0)
                {
                    foreach (var prod in produitDescriptions)
                    {
                        Cache.Add(prod);
                    }
                }
            }

            return produitDescriptions;
        }
    }
}
