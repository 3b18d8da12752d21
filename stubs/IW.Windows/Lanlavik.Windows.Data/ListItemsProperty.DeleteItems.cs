// Stands in for the maker's list-module items description (ListItemsProperty.DeleteItems): once items are taken out of a
// list module's items, the handlers of its items description get them (the customer/supplier record reacts to a contact
// deleted).
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ListItemsProperty<TView>
    {
        public event EventHandler<DeleteItemsEventArgs<TView>> DeleteItems;

        internal void RaiseDeleteItems(object module, ListView<TView> list, IList<TView> items)
        {
            DeleteItems?.Invoke(module, new DeleteItemsEventArgs<TView>(list, items));
        }
    }
}
