/*
 * Backs a lookup control for NotionCuvee entries keyed by string. It loads the list or one entry
 * from the NotionCuvee UI service, runs each service result through ThrowBusinessResult, and
 * displays every entry by its Libelle.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    public class NotionCuveeLookupModule : UICustomLookupModule<NotionCuveeLookupModule, NotionCuvee, string>
    {
        protected override IEnumerable<NotionCuvee> LoadEntities()
        {
            var result = InstanceFor<NotionCuveeUIService>(UIAncServiceCacheBase<NotionCuveeUIService, string, NotionCuvee>
                .DefaultDescription).DonnerListe(out var res);
            // Service errors are handed to ThrowBusinessResult before the loaded list is returned.
            ThrowBusinessResult(res);
            return result;
        }

        protected override NotionCuvee KeyToEntity(string key)
        {
            var result = InstanceFor<NotionCuveeUIService>(UIAncServiceCacheBase<NotionCuveeUIService, string, NotionCuvee>
                .DefaultDescription).DonnerElement(key, out var res);
            // Resolving one key follows the same rule, so an error from the service is not lost
            // behind the returned entity.
            ThrowBusinessResult(res);
            return result;
        }

        /// <summary>
        /// Donner la chaine de caractère représentant la vue
        /// </summary>
        /// <param name="view">la vue</param>
        /// <returns>la chaine de caractère représentant la vue</returns>
        protected override string ViewToText(Windows.Data.EntityViewBase<NotionCuvee> view)
        {
            return view.Entity.Libelle;
        }
    }
}
