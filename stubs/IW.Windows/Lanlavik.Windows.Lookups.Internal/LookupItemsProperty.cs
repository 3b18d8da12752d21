// Stands in for the maker's lookup module (Lanlavik.Windows.Lookups.Internal.UILookupModuleBase): the description of
// the lookup's items (ItemsProperty), whose CurrentItemChange handlers hear each change of the chosen item.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        private readonly ListItemsProperty<TView> _itemsProperty = new ListItemsProperty<TView>("Items");

        /// <summary>The description of the lookup's items: its CurrentItemChange handlers follow the chosen item.</summary>
        public ListItemsProperty<TView> ItemsProperty { get { return _itemsProperty; } }
    }
}
