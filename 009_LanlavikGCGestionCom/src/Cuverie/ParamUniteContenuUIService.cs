// Missing from the first commit, written from its caller (part 015's sugar melt entry, which reads the unit of the
// contents through ParametresDataProvider): the contents unit setting of the dossier, one element cached per session,
// loaded from the hosted IParamUniteContenuService.
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class ParamUniteContenuUIService : UIServiceEntityCacheBase<ParamUniteContenuUIService, Guid, ParamUniteContenu>
    {
        private static readonly CacheDescription<Guid, ParamUniteContenu> ParamUniteContenuCacheDescription = new CacheDescription<Guid, ParamUniteContenu>(ObjectScope.Session);

        protected override ParamUniteContenu ChargerElement(out BusinessResult br)
        {
            return ServiceProviderHelper<IParamUniteContenuService>.Instance.ChargerParamUniteContenu(out br);
        }

        protected override CacheDescription<Guid, ParamUniteContenu> GetCacheDescription()
        {
            return ParamUniteContenuCacheDescription;
        }
    }
}
