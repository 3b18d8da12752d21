// Missing from the first commit, written from its callers (TitreMouvementInteropService, the regional settings screen
// of part 005 and the movement-title view of part 015): the client cache of the domain parameters (one entity, the
// domain's counters), loaded from the ComptaMat contract IParamDomaineService (part 004).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class ParamDomaineUIService : UIServiceEntityCacheBase<ParamDomaineUIService, Guid, ParamDomaine>
    {
        private static readonly CacheDescription<Guid, ParamDomaine> ParamDomaineCacheDescription = new CacheDescription<Guid, ParamDomaine>(ObjectScope.Dossier);

        protected override CacheDescription<Guid, ParamDomaine> GetCacheDescription()
        {
            return ParamDomaineCacheDescription;
        }

        protected override BusinessResult<ParamDomaine> ChargerElement()
        {
            BusinessResult br;
            ParamDomaine paramDomaine = ServiceProviderHelper<IParamDomaineService>.Instance.ChargerParamDomaine(out br);
            var resultat = new BusinessResult<ParamDomaine> { Value = paramDomaine };
            resultat.Merge(br);
            return resultat;
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public ParamDomaineUIService ParamDomaineUIService
        {
            get { return InstanceFor<ParamDomaineUIService>(ParamDomaineUIService.DefaultDescription); }
        }
    }
}
