/*
 * Supplies an application-scoped cache of UniteVente, keyed by string, to the base list-cache
 * service. It loads the list through the shared ArticleInteropServiceProxy.Instance.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class UniteVenteUIService : UIServiceListeCacheBase<UniteVenteUIService, string, UniteVente>
    {
        private static CacheDescription<string, UniteVente> _uniteVenteCacheDescription = new CacheDescription<string, UniteVente>(ObjectScope.Application);

        protected override IEnumerable<UniteVente> ChargerListe(out BusinessResult br)
        {
            // The loader's BusinessResult is passed straight back through br.
            return ArticleInteropServiceProxy.Instance.ChargerListeUniteVente(out br);
        }

        protected override CacheDescription<string, UniteVente> GetCacheDescription()
        {
            return _uniteVenteCacheDescription;
        }
    }
}
