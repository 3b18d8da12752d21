// Stands in for the maker's lookup of the third parties' titles (Lanlavik.CFGIP.General.Parametres.Tiers.Lookup.
// TitreLookupModule): it lists the titles ("civilités") that the third parties' settings service reads, and finds one by id.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Tiers.Lookup;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.CFGIP.General.Parametres.Tiers.Lookup
{
    public abstract class TitreLookupModule<TSelf> : UICustomLookupModule<TSelf, Titre, Guid, TitreLookupParam>
        where TSelf : TitreLookupModule<TSelf>
    {
        protected override IEnumerable<Titre> LoadEntities()
        {
            BusinessResult businessResult;
            List<Titre> titres = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeTitres(out businessResult);
            CheckBusinessResult(businessResult);
            return (titres ?? new List<Titre>()).OrderBy(t => t.Code);
        }

        protected override Titre KeyToEntity(Guid key)
        {
            BusinessResult businessResult;
            List<Titre> titres = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeTitres(out businessResult);
            ThrowBusinessResult(businessResult);
            return titres == null ? null : titres.FirstOrDefault(t => t.Id == key);
        }
    }
}
