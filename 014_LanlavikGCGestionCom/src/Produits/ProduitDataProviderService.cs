/*
 * Answers a product cache request by filling a fresh ProduitRequetesCache from two data-access
 * loaders: the stock loader for the product-list requests and the product loader for the
 * single-product requests. Each loader runs only when its incoming request list is non-null and
 * non-empty.
 */
using System;
using System.Collections.Generic;

using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitDataProviderService : Lanlavik.ServiceModel.ServiceBase, IProduitDataProviderService
    {
        /// <summary>
        /// Charger les informations complémentaités des produits nécéssaires 
        /// pour la recherche et l'ajoute d'un produit 
        /// </summary>
        /// <param name="requetesCacheACharger">Requêtes de cache à charger</param>
        /// <param name="businessResult">Object de connection BRNET</param>
        /// <returns>Produits</returns>
        public ProduitRequetesCache Charger(ProduitRequetesCache requetesCacheACharger, out BusinessResult businessResult)
        {
            // One BusinessResult is shared by both loaders, so their messages end up together, and
            // the second load still runs after the first reports an error.
            businessResult = new BusinessResult();
            ProduitRequetesCache result = new ProduitRequetesCache();

            // A null or empty request list skips the stock query entirely.
            if(requetesCacheACharger.ProduitsListeRequeteCache!=null && requetesCacheACharger.ProduitsListeRequeteCache.Count > 0)
                result.ProduitsListeRequeteCache.AddRange(StockDAL.ChargerProduitStockListeRequeteCache(requetesCacheACharger.ProduitsListeRequeteCache, businessResult));

            if(requetesCacheACharger.ProduitRequeteCache != null && requetesCacheACharger.ProduitRequeteCache.Count > 0)
                result.ProduitRequeteCache.AddRange(ProduitDAL.ChargerProduitRequeteCache(requetesCacheACharger.ProduitRequeteCache, businessResult));

            return result;
        }

    }
}
