/*
 * Supplies instant-messaging types, keyed by Guid, to the session-scoped cached list base class.
 * They are loaded through ITypeMessInstService.ChargerCodesLibelles and described by a single
 * static CacheDescription.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les Types de Messages instantanés
    /// </summary>
    public class TypeMessInstUIService : UIServiceListeCacheBase<TypeMessInstUIService, Guid, TypeMessInst>
    {
        /// <summary>
        /// Static, so all instances return this same session-scoped description.
        /// </summary>
        private static CacheDescription<Guid, TypeMessInst> _typeMessInstCacheDescription = new CacheDescription<Guid, TypeMessInst>(ObjectScope.Session); 

        protected override IEnumerable<TypeMessInst> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ITypeMessInstService>.Instance.ChargerCodesLibelles(out br);
        }

        protected override CacheDescription<Guid, TypeMessInst> GetCacheDescription()
        {
            return _typeMessInstCacheDescription;
        }
    }
}
