// Missing from the first commit, written from its caller (part 015's sugar melt entry, which reads the sugar quantity
// setting): the sugar melt setting of the dossier, one element cached per session, loaded from the hosted
// IParamFonteSucreService.
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class ParamFonteSucreUIService : UIServiceEntityCacheBase<ParamFonteSucreUIService, Guid, ParamFonteSucre>
    {
        private static readonly CacheDescription<Guid, ParamFonteSucre> ParamFonteSucreCacheDescription = new CacheDescription<Guid, ParamFonteSucre>(ObjectScope.Session);

        protected override ParamFonteSucre ChargerElement(out BusinessResult br)
        {
            BusinessResult<ParamFonteSucre> resultat = ServiceProviderHelper<IParamFonteSucreService>.Instance.ChargerParamFonteSucre();
            br = resultat;
            return resultat.Value;
        }

        protected override CacheDescription<Guid, ParamFonteSucre> GetCacheDescription()
        {
            return ParamFonteSucreCacheDescription;
        }
    }
}
