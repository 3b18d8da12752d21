// Stands in for the platform's town lookup (Lanlavik.CFGIP.General.Parametres.Tiers.Lookup, kinds PostalCodeKind and
// CityKind, which the GC's town interop opens): the towns the platform's address service reads, chosen by their id; the
// postal-code kind shows "postal code name" in postal-code order, the town kind "name (postal code)" in name order.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.CFGIP.General.Parametres.Tiers.Lookup
{
    public class CityLookupModule : UICustomLookupModule<CityLookupModule, City, string>
    {
        /// <summary>The kind of the lookup by postal code.</summary>
        public const string PostalCodeKind = "PostalCodeKind";

        /// <summary>The kind of the lookup by town name.</summary>
        public const string CityKind = "CityKind";

        private bool ParCodePostal
        {
            get { return CurrentKind != null && CurrentKind.Id == PostalCodeKind; }
        }

        protected override IEnumerable<City> LoadEntities()
        {
            BusinessResult<List<City>> cities = InstanceFor<CFGIPAdresseDataProvider>().GetCities(new LocationFilter(), null);
            CheckBusinessResult(cities);
            IEnumerable<City> liste = cities.Value ?? new List<City>();
            return ParCodePostal ? liste.OrderBy(c => c.PostalCode).ThenBy(c => c.Name) : liste.OrderBy(c => c.Name).ThenBy(c => c.PostalCode);
        }

        protected override City KeyToEntity(string key)
        {
            BusinessResult<City> city = InstanceFor<CFGIPAdresseDataProvider>().GetCity(new LocationFilter { CityId = key });
            CheckBusinessResult(city);
            return city.Value;
        }

        protected override string EntityToKey(City entity)
        {
            return entity == null ? null : entity.Id;
        }

        protected override string ViewToText(EntityViewBase<City> view)
        {
            return ParCodePostal ? view.Entity.PostalCode + " " + view.Entity.Name : view.Entity.Name + " (" + view.Entity.PostalCode + ")";
        }
    }
}
