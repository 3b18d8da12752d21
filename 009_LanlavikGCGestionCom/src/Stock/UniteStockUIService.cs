using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Loads the stock units once and keeps them in a cache shared across the whole application,
    /// keyed by the unit code.
    /// </summary>
    public class UniteStockUIService : UIServiceListeCacheBase<UniteStockUIService, string, UniteStock>
    {
        private static CacheDescription<string, UniteStock> UniteStockCacheDescription =
            new CacheDescription<string, UniteStock>(ObjectScope.Application);

        #region Liste en cache
        protected override IEnumerable<UniteStock> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IStockParamFixeService>.Instance.ChargerListeUniteStock(out br);
        }
        #endregion

        #region Gestion du cache sur l'UI
        protected override CacheDescription<string, UniteStock> GetCacheDescription()
        {
            return UniteStockCacheDescription;
        }
        #endregion

        /// <summary>
        /// Permet de charger la liste des unité de stock représentatives du système dans l'ordre souhaité
        /// A utiliser principalement pour remplir les zone de choix des unités dans les saisies
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public IEnumerable<UniteStock> DonnerListeUnitesRepresentativesStock(out BusinessResult br)
        {
            List<UniteStock> listeUnites = new List<UniteStock>();
            // When loading fails, br carries the error and the loop sees whatever the cache
            // returned, so the result may be empty.
            foreach (UniteStock unitestock in DonnerListe(out br))
            {
                // Only the quantity, weight, package, volume and second-quantity units are kept;
                // the order of the result follows the cached list, not the order of these tests.
                if (unitestock.Id.Equals(StockCst.UniteStockCode.Quantite) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.KG) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.Colis) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.Volume) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.Quantite2))
                {
                    listeUnites.Add(unitestock);
                }
            }

            return listeUnites;
        }

        /// <summary>
        /// Permet de charger la liste des unité de stock pour une cuve dans l'ordre souhaité
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public IEnumerable<UniteStock> DonnerListeUnitesCuveStock(out BusinessResult br)
        {
            List<UniteStock> listeUnites = new List<UniteStock>();
            foreach (UniteStock unitestock in DonnerListe(out br))
            {
                // Tanks only offer quantity, weight and volume.
                if (unitestock.Id.Equals(StockCst.UniteStockCode.Quantite) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.KG) ||
                    unitestock.Id.Equals(StockCst.UniteStockCode.Volume))
                {
                    // The volume unit gets a tank-specific label from the resources; this writes
                    // onto a copy, so the cached unit keeps its normal label.
                    UniteStock uniteCuve = unitestock;
                    if (unitestock.Id.Equals(StockCst.UniteStockCode.Volume))
                    {
                        uniteCuve = new UniteStock { Id = unitestock.Id, Libelle = ApplicationResources.Instance.GetString("ReferenceResources.GCGestCom.UniteVol.L") };
                    }
                    listeUnites.Add(uniteCuve);
                }
            }

            return listeUnites;
        }
    }
}
