// Stands in for the maker's filter plugin (Lanlavik.Windows.Controls.FilterPlugin): a query-control plugin that keeps,
// in the attached grid, the items whose columns hold the text typed (as the search plugin does: its columns, operator,
// completion and orientation), made for a filter resolver.
using Lanlavik.Data.Query;

namespace Lanlavik.Windows.Controls
{
    public partial class FilterPlugin : SearchPlugin
    {
        /// <summary>The object the filters are made for (null once the screen is closed).</summary>
        public new IFilterResolver Resolver { get; set; }
    }
}
