// Stands in for the maker's result of one entity inside a BusinessResult (EntitiesRef[...]...):
// a BusinessResult whose per-property violations (PropertiesRef[name]) count for that entity.
namespace Lanlavik.Data
{
    public partial class EntityRef : BusinessResult
    {
    }
}
