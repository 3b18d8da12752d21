/*
 * Gives its base single-entity cache class the stock parameters, loaded in one call to
 * IParamStockService, together with a shared, session-scoped cache description keyed by Guid.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Rules.Security;
using Lanlavik.GC.Common.Security;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ParamStockUIService : UIServiceEntityCacheBase<ParamStockUIService, Guid, ParamStock>
    {
        /// <summary>
        /// Description du cache collection : identifiant = ?, chargeur=ParamStockUIService.ChargerElement, socpe = Session
        /// </summary>
        private static CacheDescription<Guid, ParamStock> ParamStockCacheDescription = new CacheDescription<Guid, ParamStock>(ComponentModel.ObjectScope.Session);

        /// <summary>
        /// Charge les paramètres de Stock
        /// </summary>
        protected override ParamStock ChargerElement(out BusinessResult br)
        {
            // Unlike the list services, this loader returns one ParamStock object rather than a
            // collection, and the service's status goes straight back through br.
            return ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out br);
        }

        protected override CacheDescription<Guid, ParamStock> GetCacheDescription()
        {
            return ParamStockCacheDescription;
        }
    }
}
