using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// The code layout elements, cached for the whole application and keyed by Guid.
    /// </summary>
    public class CompoCodeUIService : UIServiceListeCacheBase<CompoCodeUIService, Guid, CompoCodeElement>
    {
        private static CacheDescription<Guid, CompoCodeElement> _compoCodeElementCacheDescription =
               new CacheDescription<Guid, CompoCodeElement>(ObjectScope.Application);

        #region Liste en cache

        protected override IEnumerable<CompoCodeElement> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out br);
        }

        #endregion

        protected override CacheDescription<Guid, CompoCodeElement> GetCacheDescription()
        {
            return _compoCodeElementCacheDescription;
        }

        /// <summary>
        /// Retourne le premier element ayant la racine correspondant à la notion
        /// </summary>
        /// <param name="notion"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public CompoCodeElement DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult br)
        {
            // Called for its side effect of filling the cache; the returned list is not used and
            // br carries any load error.
            DonnerListe(out br);

            // Returns null when no element has this notion; when several do, which one comes first
            // depends on the cache's enumeration order.
            return (from item in Cache.Values where (item.TypeElt == notion) select item).FirstOrDefault();
        }

        /// <summary>
        /// Permet de verifier si une notion est exprimée dans la zone des comptes éco
        /// </summary>
        /// <param name="notion"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public Boolean EstNotionDansCompCode(ProduitCst.CompoCodeNotion notion, out BusinessResult br)
        {
            // A load failure also gives null here, so it reads as "notion absent"; callers must
            // check br to tell the two apart.
            if (DonnerElementSuivantNotion(notion, out br) == null)
                return false;

            return true;
        }
    }
}
