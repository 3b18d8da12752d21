// Stands in for the framework's add event of a list description (EntityListProperty.AddItem, AddItemEventArgs.ListView):
// once a view's list has added a new item, the description's handlers get the new item's view and the list it went in.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    public partial class AddItemEventArgs<TItemView>
    {
        public AddItemEventArgs(TItemView newItem, IList<TItemView> listView) : this(newItem) { ListView = listView; }

        /// <summary>The list the item was added to (the new item is in it).</summary>
        public IList<TItemView> ListView { get; private set; }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<AddItemEventArgs<TItemView>> AddItem;

        internal void RaiseAddItem(object view, ListView<TItemView> list, TItemView newItem)
        {
            AddItem?.Invoke(view, new AddItemEventArgs<TItemView>(newItem, list));
        }
    }
}
