// Stands in for the maker's search plugin's resolver (SearchPlugin.Resolver): the object its searches are made for, and
// the plugin as a query-control plugin (IQueryPlugin, given to QueryControl.AttachPlugins).
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    public partial class SearchPlugin : IQueryPlugin
    {
        /// <summary>The object the searches are made for (null once the screen is closed).</summary>
        public ISearchResolver Resolver { get; set; }
    }
}
