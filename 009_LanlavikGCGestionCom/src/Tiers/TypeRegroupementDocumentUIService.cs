/*
 * Supplies document grouping types, keyed by string, to the session-scoped cached list base class.
 * They are loaded through ITypeRegroupementDocumentService.ChargerCodesResources and described by
 * one static CacheDescription.
 */
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les Types de regroupement pour les documents.
    /// </summary>
    public class TypeRegroupementDocumentUIService : UIServiceListeCacheBase<TypeRegroupementDocumentUIService, string, TypeRegroupementDocument>
    {
        /// <summary>
        /// This field has the same name as the one in TypeFacturationPortUIService, but it is a
        /// separate static field holding a TypeRegroupementDocument description.
        /// </summary>
        private static CacheDescription<string, TypeRegroupementDocument> _typeFacturationPortCacheDescription = new CacheDescription<string, TypeRegroupementDocument>(ObjectScope.Session); 

        protected override IEnumerable<TypeRegroupementDocument> ChargerListe(out BusinessResult br)
        {
            // The list is returned in the order the service gives it, with no sorting applied.
            var rcc = ServiceProviderHelper<ITypeRegroupementDocumentService>.Instance.ChargerCodesResources(out br);
            return rcc;
        }

        protected override CacheDescription<string, TypeRegroupementDocument> GetCacheDescription()
        {
            return _typeFacturationPortCacheDescription;
        }
    }
}
