/*
 * Gives its base list-cache class a shared, DataProvider-scoped cache description and a loader for
 * the advanced stock print settings, keyed by Guid. Every entry is read in one call to
 * IStockService, so this class does no filtering or lookup of its own.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ParamImpressionAvanceeStockUIService : UIServiceListeCacheBase<ParamImpressionAvanceeStockUIService, Guid, ParamImpressionAvanceeStock>
    {
        /// <summary>
        /// Description du cache collection : identifiant = ?, chargeur=ParamImpressionAvanceeStockUIService.ChargerListe, scope = DataProvider
        /// </summary>
        private static CacheDescription<Guid, ParamImpressionAvanceeStock> ParamImpressionAvanceeStockCacheDescription = new CacheDescription<Guid, ParamImpressionAvanceeStock>(ComponentModel.ObjectScope.DataProvider);

        /// <summary>
        /// Retourne la description du cache
        /// </summary>
        /// <returns>Description du cache</returns>
        protected override CacheDescription<Guid, ParamImpressionAvanceeStock> GetCacheDescription()
        {
            return ParamImpressionAvanceeStockCacheDescription;
        }

        protected override IEnumerable<ParamImpressionAvanceeStock> ChargerListe(out BusinessResult br)
        {
            // The service fills br directly, and the list it returns goes back unchanged, with no
            // check of the status.
            return ServiceProviderHelper<IStockService>.Instance.ChargerListeParamImpressionAvanceeStock(out br);
        }
    }
}
