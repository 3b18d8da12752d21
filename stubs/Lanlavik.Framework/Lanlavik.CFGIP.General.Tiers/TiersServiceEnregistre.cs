// Stand-in for the maker's CFGIP directory (Lanlavik.CFGIP.General.Tiers.TiersService.EnregistreTiers): records the
// third-party row and its contact details, as the other directory stand-ins do (AnnuaireSql.EnregistrerTiers).
namespace Lanlavik.CFGIP.General.Tiers
{
    using Lanlavik.Data;

    public partial class TiersService
    {
        public BusinessResult EnregistreTiers(Tiers tiers)
        {
            var result = new BusinessResult();
            AnnuaireSql.EnregistrerTiers(tiers, result);
            return result;
        }
    }
}
