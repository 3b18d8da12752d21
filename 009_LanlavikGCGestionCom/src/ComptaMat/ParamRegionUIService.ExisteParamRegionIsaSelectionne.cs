// Missing from the first commit, written from its caller (the wine/alcohol record's checks before a save): whether a tax
// warehouse of the domain has selected one of the maker's own regional settings, asked of IParamRegionService (part 004).
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamRegionUIService
    {
        public static bool ExisteParamRegionIsaSelectionne(out BusinessResult resultat)
        {
            return ServiceProviderHelper<IParamRegionService>.Instance.ExisteParamRegionIsaSelectionne(out resultat);
        }
    }
}
