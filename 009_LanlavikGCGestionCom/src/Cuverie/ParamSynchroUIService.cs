// Missing from the first commit, written from its callers (part 015's inventory and contract-work modules, which read
// whether inventories are synchronised with the ERP): the client cache of the ERP synchronisation settings, loaded once from
// the Cuverie service IParamSynchroERPService (part 010, hosted by the GC server start).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les paramètres de synchronisation ERP du dossier, chargés une fois.</summary>
    public class ParamSynchroUIService : UIServiceEntityCacheBase<ParamSynchroUIService, Guid, ParamSynchro>
    {
        private static readonly CacheDescription<Guid, ParamSynchro> _paramSynchroCacheDescription = new CacheDescription<Guid, ParamSynchro>(ObjectScope.Dossier);

        protected override CacheDescription<Guid, ParamSynchro> GetCacheDescription()
        {
            return _paramSynchroCacheDescription;
        }

        protected override BusinessResult<ParamSynchro> ChargerElement()
        {
            return ServiceProviderHelper<IParamSynchroERPService>.Instance.ChargerParamSynchro();
        }
    }
}
