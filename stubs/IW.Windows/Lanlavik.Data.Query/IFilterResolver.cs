// Stands in for the maker's filter resolver (Lanlavik.Data.Query.IFilterResolver): the object (a list's module) that a
// filter plugin is given as the one its filters are made for.
namespace Lanlavik.Data.Query
{
    public interface IFilterResolver
    {
    }
}
