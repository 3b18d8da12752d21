// Missing from the first commit, written from its callers (the grouped shipment print, the shipment lookup, the shipment
// entry view and module, the mixing module of this part): the client cache of the shipment settings (one entity, no key),
// loaded from the shipment-settings contract IParamExpedService (part 010).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ParamExpedUIService : UIServiceEntityCacheBase<ParamExpedUIService, Guid, ParamExped>
    {
        private static readonly CacheDescription<Guid, ParamExped> ParamExpedCacheDescription = new CacheDescription<Guid, ParamExped>(ObjectScope.Dossier);

        protected override CacheDescription<Guid, ParamExped> GetCacheDescription()
        {
            return ParamExpedCacheDescription;
        }

        protected override BusinessResult<ParamExped> ChargerElement()
        {
            BusinessResult br;
            ParamExped paramExped = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out br);
            var resultat = new BusinessResult<ParamExped> { Value = paramExped };
            resultat.Merge(br);
            return resultat;
        }
    }
}
