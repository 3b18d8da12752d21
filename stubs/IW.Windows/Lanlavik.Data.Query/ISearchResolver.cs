// Stands in for the maker's search resolver (Lanlavik.Data.Query.ISearchResolver): the object (a lookup's data context)
// a search plugin is given as the one its searches are made for.
namespace Lanlavik.Data.Query
{
    public interface ISearchResolver
    {
    }
}
