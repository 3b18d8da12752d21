/*
 * Caches ProduitListe entries under an EntityKey, with the cache description set to Application
 * scope. A miss loads the product's stock view through IStockService using the key's Id.
 * DonnerElementParEntityKey builds that key from a ProduitListe carrying only the id, then goes
 * through the base DonnerElement.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitListeUIService : UIServiceCacheBase<ProduitListeUIService, EntityKey, ProduitListe>
    {
        //Déclaration de la description du cache
        private static CacheDescription<EntityKey, ProduitListe> _produitListeCacheDescription = new CacheDescription<EntityKey, ProduitListe>(Lanlavik.ComponentModel.ObjectScope.Application);

        //Remplissage de la description du cache
        protected override CacheDescription<EntityKey, ProduitListe> GetCacheDescription()
        {
            return _produitListeCacheDescription;
        }

        protected override ProduitListe ChargerElement(EntityKey key, out BusinessResult br)
        {
            // An empty or null Id skips the stock service and yields null with a fresh
            // BusinessResult.
            if (!GuidHelper.IsNullOrEmpty((System.Guid)key["Id"]))
            {
                return ServiceProviderHelper<IStockService>.Instance.ChargerProduitStock((System.Guid)key["Id"], out br);
            }
            br = new BusinessResult();
            return null;
        }

        public ProduitListe DonnerElementParEntityKey(System.Guid produitId, out BusinessResult br)
        {
            // Only Id is set. EntityKey.Create must therefore produce the "Id" entry that
            // ChargerElement reads back.
            var produit = new ProduitListe()
            {
                Id = produitId,
            };

            return DonnerElement(EntityKey.Create(produit), out br);
        }
    }
}
