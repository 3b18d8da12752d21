// Missing from the first commit, written from its callers (part 015's unbottling entry, which adds it to the cellar's
// reference data to load): the client cache of the cellar's tank types, loaded once from the Cuverie service
// ITypeCuveService (part 010, hosted by the GC server start).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les types de cuves de la cuverie, chargés une fois (seuls ou avec les données de référence de la cuverie).</summary>
    public class TypeCuveUIService : UIServiceListeCacheBase<TypeCuveUIService, Guid, TypeCuve>
    {
        private static readonly CacheDescription<Guid, TypeCuve> _typesCuvesCacheDescription = new CacheDescription<Guid, TypeCuve>(ObjectScope.Session);

        protected override CacheDescription<Guid, TypeCuve> GetCacheDescription()
        {
            return _typesCuvesCacheDescription;
        }

        protected override IEnumerable<TypeCuve> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ITypeCuveService>.Instance.ChargerCodesLibelles(out br);
        }
    }
}
