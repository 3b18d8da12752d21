/*
 * Supplies a lookup over Cepage entities keyed by int. Every call asks the service found through
 * CepageUIService.DefaultDescription for the full list or for one element, with no caching, and
 * each entity is shown by its Libelle.
 */
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class CepageLookupModule : UICustomLookupModule<CepageLookupModule, Cepage, int>
    {
        #region Implementation of ILookupEntityEdit<Cepage>
        protected override IEnumerable<Cepage> LoadEntities()
        {
            var data = InstanceFor(CepageUIService.DefaultDescription).DonnerListe();
            CheckBusinessResult(data);
            // When the result carries violations, the lookup receives null instead of a possibly
            // partial list.
            return data.HasViolations() ? null : data.Value;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<Cepage,int>
        protected override Cepage KeyToEntity(int key)
        {
            var data = InstanceFor(CepageUIService.DefaultDescription).DonnerElement(key);
            CheckBusinessResult(data);
            return data.Value;
        }
        #endregion

        #region Implementation of LookupModule<Cepage>
        protected override string ViewToText(Windows.Data.EntityViewBase<Cepage> view)
        {
            return view.Entity.Libelle;
        }
        #endregion
    }
}
