// Stands in for more of the maker's view layer (Lanlavik.Windows.Data): a list view's move to an item (the current
// item of its default collection view, which the bound controls follow) and an instance description's refresh of a view.
using System.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>Makes the item the current one of the list as its bound controls show it; false when it is not in the list.</summary>
        public bool MoveCurrentTo(TView item) { return CollectionViewSource.GetDefaultView(this).MoveCurrentTo(item); }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstanceProperty<TEntity, TView>
    {
        /// <summary>Tells the view's bindings that every property may have changed (its entity was copied into).</summary>
        public void RaisePropertiesChanged(TView view) { view.OnPropertyChanged(string.Empty); }
    }
}
