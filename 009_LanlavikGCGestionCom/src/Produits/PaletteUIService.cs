/*
 * Exposes Palette records to the UI through a Guid-keyed, application-scope list cache filled from
 * the product service's ChargerListePalette. The class adds no lookups of its own, so all reads go
 * through the inherited list cache members.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class PaletteUIService : UIServiceListeCacheBase<PaletteUIService, Guid, Palette>
    {
        private static CacheDescription<Guid, Palette> _paletteCacheDescription =
            new CacheDescription<Guid, Palette>(ObjectScope.Application);

        #region Liste en cache
        protected override IEnumerable<Palette> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListePalette(out br);
        }
        #endregion

        #region Gestion du cache sur l'UI
        protected override CacheDescription<Guid, Palette> GetCacheDescription()
        {
            return _paletteCacheDescription;

        }
        #endregion
    }
}
