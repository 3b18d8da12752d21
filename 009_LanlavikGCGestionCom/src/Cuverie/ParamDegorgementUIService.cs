// Missing from the first commit, written from its callers (part 015's disgorging entry, which reads the disgorging settings
// and registers them in the cellar data provider's cache): the disgorging settings of the dossier, one element cached per
// session, loaded from the hosted IParamDegorgementService (part 006).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class ParamDegorgementUIService : UIServiceEntityCacheBase<ParamDegorgementUIService, Guid, ParamDegorgement>
    {
        private static readonly CacheDescription<Guid, ParamDegorgement> ParamDegorgementCacheDescription = new CacheDescription<Guid, ParamDegorgement>(ObjectScope.Session);

        protected override ParamDegorgement ChargerElement(out BusinessResult br)
        {
            BusinessResult<ParamDegorgement> resultat = ServiceProviderHelper<IParamDegorgementService>.Instance.ChargerParamDegorgement();
            br = resultat;
            return resultat.Value;
        }

        protected override CacheDescription<Guid, ParamDegorgement> GetCacheDescription()
        {
            return ParamDegorgementCacheDescription;
        }
    }
}
