// Missing from the first commit, written from its caller (part 005's regional settings, which asks the manager of another
// warehouse's portal whether it keeps the CIEL labels): the contract of an electronic-DRM manager, as DematerialisationManager
// answers it; only the member its callers use.
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public interface IDematerialisationManager
    {
        /// <summary>True when the portal's manager keeps the CIEL labels of the wines and spirits.</summary>
        bool EstGereLibelleCiel();
    }
}
