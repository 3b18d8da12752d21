// Stands in for the framework's list add event (Lanlavik.Windows.Data.AddItemEventArgs, ListItemsProperty.AddItem): once a
// list module's list view has added a new item, the handlers of its items description get that new item's view.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class AddItemEventArgs<TItemView> : EventArgs
    {
        public AddItemEventArgs(TItemView newItem) { NewItem = newItem; }

        /// <summary>The view of the item just added.</summary>
        public TItemView NewItem { get; private set; }
    }

    public partial class ListView<TView>
    {
        /// <summary>Called with each new item that Add builds, once it is in the list.</summary>
        internal Action<TView> ItemAdded;
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ListItemsProperty<TView>
    {
        public event EventHandler<AddItemEventArgs<TView>> AddItem;

        internal void RaiseAddItem(object module, TView newItem) { AddItem?.Invoke(module, new AddItemEventArgs<TView>(newItem)); }
    }
}
