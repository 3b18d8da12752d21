// Stands in for the maker's CFGIP site contract (Lanlavik.CFGIP.General.Entities.Tiers.ISite): the till ticket's module
// names it in a using line and asks nothing of it.
namespace Lanlavik.CFGIP.General.Entities.Tiers
{
    public interface ISite
    {
    }
}
