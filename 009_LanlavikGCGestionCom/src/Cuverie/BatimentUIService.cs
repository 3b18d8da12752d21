// Missing from the first commit, written from its callers (part 015's unbottling entry, which adds it to the cellar's
// reference data to load): the client cache of the cellar's buildings, loaded once from the Cuverie service
// IBatimentService (part 010, hosted by the GC server start).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les bâtiments de la cuverie, chargés une fois (seuls ou avec les données de référence de la cuverie).</summary>
    public class BatimentUIService : UIServiceListeCacheBase<BatimentUIService, Guid, Batiment>
    {
        private static readonly CacheDescription<Guid, Batiment> _batimentsCacheDescription = new CacheDescription<Guid, Batiment>(ObjectScope.Session);

        protected override CacheDescription<Guid, Batiment> GetCacheDescription()
        {
            return _batimentsCacheDescription;
        }

        protected override IEnumerable<Batiment> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IBatimentService>.Instance.ChargerBatiments(out br);
        }
    }
}
