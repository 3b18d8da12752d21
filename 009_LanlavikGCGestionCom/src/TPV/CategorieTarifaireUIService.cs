/*
 * Supplies the cached list of tariff categories keyed by string: one static cache description
 * shared by all instances, and a loader that fetches the categories through the interop service
 * proxy.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class CategorieTarifaireUIService : UIServiceListeCacheBase<CategorieTarifaireUIService, string, CategorieTarifaireInterop>
    {
        private static CacheDescription<string, CategorieTarifaireInterop> CategorieTarifaireCacheDescription =
            new CacheDescription<string, CategorieTarifaireInterop>(ObjectScope.Business);

        protected override CacheDescription<string, CategorieTarifaireInterop> GetCacheDescription()
        {
            return CategorieTarifaireCacheDescription;
        }

        protected override IEnumerable<CategorieTarifaireInterop> ChargerListe(out BusinessResult br)
        {
            // br comes straight from the proxy call, so the load's outcome is returned to the
            // caller unchanged.
            return CategorieTarifaireInteropServiceProxy.Instance.ChargerListeCategorieTarifaire(out br);
        }
    }
}
