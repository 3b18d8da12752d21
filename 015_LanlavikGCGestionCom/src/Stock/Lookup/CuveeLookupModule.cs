/*
 * Backs a lookup control for Cuvee entries keyed by Guid. The full list and single entries come
 * from the Cuvee UI service, and each entry is shown by its Libelle.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    public class CuveeLookupModule : UICustomLookupModule<CuveeLookupModule, Cuvee, Guid>
    {
        protected override IEnumerable<Cuvee> LoadEntities()
        {
            var result = InstanceFor<CuveeUIService>(UIAncServiceCacheBase<CuveeUIService, Guid, Cuvee>
                .DefaultDescription).DonnerListe(out var res);
            // The service result goes through ThrowBusinessResult before the list is returned, so
            // load errors are handled by the base module rather than passed on silently.
            ThrowBusinessResult(res);
            return result;
        }

        protected override Cuvee KeyToEntity(Guid key)
        {
            var result = InstanceFor<CuveeUIService>(UIAncServiceCacheBase<CuveeUIService, Guid, Cuvee>
                .DefaultDescription).DonnerElement(key, out var res);
            // Single-key resolution applies the same error handling as the full list.
            ThrowBusinessResult(res);
            return result;
        }

        /// <summary>
        /// Donner la chaine de caractère représentant la vue
        /// </summary>
        /// <param name="view">la vue</param>
        /// <returns>la chaine de caractère représentant la vue</returns>
        protected override string ViewToText(Windows.Data.EntityViewBase<Cuvee> view)
        {
            return view.Entity.Libelle;
        }
    }
}
