// Stands in for the maker's layout of a search control's criteria (Lanlavik.Data.Query.SearchOrientation).
namespace Lanlavik.Data.Query
{
    public enum SearchOrientation
    {
        Vertical,
        Contains,
        // named by the till's customer lookup: its criteria on the left of the list
        Left,
    }
}
