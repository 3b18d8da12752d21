// Stands in for more of the maker's entity views (Lanlavik.Windows.Data.EntityViewBase.OwnerPropertyName): the name of
// the list property of the parent view that holds an item view, which tells a list item's defaults which list it joins.
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        /// <summary>The name of the parent view's list that holds this view (none for a view outside a list).</summary>
        public string OwnerPropertyName { get; internal set; }
    }
}
