/*
 * Caches product images under a Guid key. A single miss loads one image from
 * ArticleInteropServiceProxy. DonnerListeProduitImage first serves each requested product from
 * images already cached, then fetches all remaining ids in one batch call. It merges that call's
 * result into br and adds each loaded image to both the returned dictionary and the cache.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitImageUIService : UIServiceCacheBase<ProduitImageUIService, System.Guid, ProduitImage>
    {
        //Déclaration de la description du cache
        private static CacheDescription<System.Guid, ProduitImage> _produitImageCacheDescription = new CacheDescription<System.Guid, ProduitImage>()
        {
        };

        //Remplissage de la description du cache
        protected override CacheDescription<System.Guid, ProduitImage> GetCacheDescription()
        {
            return _produitImageCacheDescription;
        }

        protected override ProduitImage ChargerElement(System.Guid key, out BusinessResult br)
        {
            return ArticleInteropServiceProxy.Instance.ChargerProduitImage(key, out br);
        }

        public Dictionary<System.Guid, ProduitImage> DonnerListeProduitImage(List<System.Guid> listeProduitId, out BusinessResult br)
        {
            br = new BusinessResult();
            var listeImages = new Dictionary<System.Guid, ProduitImage>();
            var listeProduitImageACharger = new List<System.Guid>();
            foreach (var produitId in listeProduitId)
            {
                // The match is on the image's ProduitId, not on the cache key, so each id scans
                // all cached values.
                var produitImageCache = Cache.Values.FirstOrDefault(p => p.ProduitId.Equals(produitId));
                if (produitImageCache != null)
                {
                    // Dictionary.Add throws on a repeated key, so listeProduitId must not contain
                    // the same id twice.
                    listeImages.Add(produitId, produitImageCache);
                }
                else
                {
                    listeProduitImageACharger.Add(produitId);
                }
            }

            BusinessResult brCharg;
            // The batch call is made even when every id was found in cache, in which case it gets
            // an empty list.
            var produits = ArticleInteropServiceProxy.Instance.ChargerListeProduitImage(listeProduitImageACharger, out brCharg);
            br.Merge(brCharg);
            foreach (var produit in produits)
            {
                // Images are keyed by their own ProduitId. A loaded image whose ProduitId is
                // already in listeImages makes Add throw.
                listeImages.Add(produit.ProduitId, produit);
                Cache.Add(produit);
            }

            return listeImages;
        }
    }
}
