// Missing from the first commit, written from its callers (part 015's unbottling entry, which adds it to the cellar's
// reference data to load): the client cache of the cellar's barrel models, loaded once from the Cuverie service
// IModeleBarriqueService (part 010, hosted by the GC server start).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les modèles de barriques de la cuverie, chargés une fois (seuls ou avec les données de référence de la cuverie).</summary>
    public class ModeleBarriqueUIService : UIServiceListeCacheBase<ModeleBarriqueUIService, Guid, ModeleBarrique>
    {
        private static readonly CacheDescription<Guid, ModeleBarrique> _modelesCacheDescription = new CacheDescription<Guid, ModeleBarrique>(ObjectScope.Session);

        protected override CacheDescription<Guid, ModeleBarrique> GetCacheDescription()
        {
            return _modelesCacheDescription;
        }

        protected override IEnumerable<ModeleBarrique> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IModeleBarriqueService>.Instance.ChargerModelesBarriques(out br);
        }
    }
}
