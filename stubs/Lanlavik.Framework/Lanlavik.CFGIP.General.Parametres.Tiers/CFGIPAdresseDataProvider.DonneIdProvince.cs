// Stands in for the platform's province lookup (Lanlavik.CFGIP.General.Parametres.Tiers.CFGIPAdresseDataProvider.DonneIdProvince): the
// province (region of level 2) whose code is the department given, read through the platform's address service.
namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.PostalAddress;

    public partial class CFGIPAdresseDataProvider
    {
        /// <summary>The code of the province of the department given (null when none is found; the reason in br).</summary>
        public string DonneIdProvince(string departement, out BusinessResult br)
        {
            BusinessResult<RegionLevel2> region = GetRegionLevel2(new LocationFilter { RegionLevel2Code = departement });
            br = region;
            return region.IsSuccess && region.Value != null ? region.Value.Code : null;
        }
    }
}
