using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Les unités d'utilisation des produits œnologiques, chargées une fois (seules ou avec les données de référence de
    /// la cuverie) par le service IUniteUtilPdtOenoService.
    /// </summary>
    public class UniteUtilPdtOenoUIService : UIServiceListeCacheBase<UniteUtilPdtOenoUIService, Guid, UniteUtilPdtOeno>
    {
        private static readonly CacheDescription<Guid, UniteUtilPdtOeno> _uniteUtilPdtOenoCacheDescription = new CacheDescription<Guid, UniteUtilPdtOeno>(ObjectScope.Application);

        protected override CacheDescription<Guid, UniteUtilPdtOeno> GetCacheDescription()
        {
            return _uniteUtilPdtOenoCacheDescription;
        }

        protected override IEnumerable<UniteUtilPdtOeno> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IUniteUtilPdtOenoService>.Instance.ChargerCodesLibelles(out br);
        }
    }
}
