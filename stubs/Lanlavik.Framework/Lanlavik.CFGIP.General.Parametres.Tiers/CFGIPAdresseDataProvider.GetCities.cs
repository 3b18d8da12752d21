// Stands in for the platform's town lookups (Lanlavik.CFGIP.General.Parametres.Tiers.CFGIPAdresseDataProvider.GetCities and
// DonneIdCommune): the towns that the filter names (postal code, name, id, country), read through the platform's address
// service, and the id of the town of a given name (the invoicing company screen keeps its places of registration by id).
// GetCities' second argument is given null by its only caller: taken here as an optional cap on the number of towns.
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    using Lanlavik.Progiciel.Data.PostalAddress;

    public partial interface IAdresseService
    {
        [OperationContract]
        List<City> GetCities(LocationFilter filter, out BusinessResult br);
    }

    public partial class CFGIPAdresseDataProvider
    {
        /// <summary>The towns the filter names (at most nombreMaximum of them when it is given).</summary>
        public BusinessResult<List<City>> GetCities(LocationFilter filter, int? nombreMaximum)
        {
            BusinessResult br;
            List<City> cities = ServiceProviderHelper<IAdresseService>.Instance.GetCities(filter, out br);
            var result = new BusinessResult<List<City>>();
            result.Merge(br);
            result.Value = cities != null && nombreMaximum.HasValue ? cities.Take(nombreMaximum.Value).ToList() : cities;
            return result;
        }

        /// <summary>The id of the town of that name (null when the name is empty or no town has it; the reason in br).</summary>
        public string DonneIdCommune(string commune, out BusinessResult br)
        {
            if (string.IsNullOrWhiteSpace(commune))
            {
                br = new BusinessResult();
                return null;
            }
            City city = GetCity(new LocationFilter { City = commune }, out br);
            return br.IsSuccess && city != null ? city.Id : null;
        }
    }
}
