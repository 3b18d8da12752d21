// GC's own lookup module (Lanlavik GC client): the till's town list (kind GC.GestionCom.CommunesTPV), opened by the till's
// customer entry (SaisieClientModule) and shown by CommuneLookupControl; its towns are those of the platform's address service
// whose postal code or name starts with the filter's, in the filter's country. Written from those callers.
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class CommuneLookupModule : UICustomLookupModule<CommuneLookupModule, City, string, CommuneLookupFilter>
    {
        protected override City KeyToEntity(string key)
        {
            BusinessResult<City> city = this.InstanceFor<CFGIPAdresseDataProvider>().GetCity(new LocationFilter { CityId = key });
            this.CheckBusinessResult(city);
            return city.Value;
        }

        protected override IEnumerable<City> LoadEntities()
        {
            BusinessResult<List<City>> cities = this.InstanceFor<CFGIPAdresseDataProvider>().GetCitiesCommencantParCPOuVille(
                new LocationFilter { PostalCode = this.Params.Entity.CP, City = this.Params.Entity.Ville, CountryCodeISO = this.Params.Entity.Pays });
            this.CheckBusinessResult(cities);
            return cities.Value ?? new List<City>();
        }

        protected override string EntityToKey(City entity)
        {
            return entity == null ? null : entity.Id;
        }

        protected override string ViewToText(EntityViewBase<City> view)
        {
            return view.Entity.PostalCode + " " + view.Entity.Name;
        }
    }
}
