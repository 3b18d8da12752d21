// Stands in for the platform's town search (Lanlavik.CFGIP.General.Parametres.Tiers.CFGIPAdresseDataProvider.
// GetCitiesCommencantParCPOuVille, LocationFilter.CountryCodeISO): the towns whose postal code or name
// starts with the filter's, in the filter's country, read through the platform's address service.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Data.PostalAddress
{
    public partial class LocationFilter
    {
        [DataMember] public string CountryCodeISO { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    using Lanlavik.Progiciel.Data.PostalAddress;

    public partial interface IAdresseService
    {
        [OperationContract]
        List<City> GetCitiesCommencantParCPOuVille(LocationFilter filter, out BusinessResult br);
    }

    public partial class CFGIPAdresseDataProvider
    {
        /// <summary>The towns whose postal code or name starts with the filter's, in its country.</summary>
        public BusinessResult<List<City>> GetCitiesCommencantParCPOuVille(LocationFilter filter)
        {
            BusinessResult br;
            List<City> cities = ServiceProviderHelper<IAdresseService>.Instance.GetCitiesCommencantParCPOuVille(filter, out br);
            var result = new BusinessResult<List<City>>();
            result.Merge(br);
            result.Value = cities;
            return result;
        }
    }
}
