// Stands in for the maker's layout of a search control's criteria (Lanlavik.Data.Query.SearchOrientation).
namespace Lanlavik.Data.Query
{
    public enum SearchOrientation
    {
        Vertical,
        Contains,
        // named by the till's customer lookup: its criteria on the left of the list
        Left,
        // named by the carriers' lookup (015): its criteria on several columns, any of which may match (as the search does)
        Disjuncting = 3,
        // named by the customer and supplier lookups (015): the criteria mask above the list's grid; no file shows its code: the next free value
        MaskAndGrid = 4,
    }
}
