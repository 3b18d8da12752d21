// Stands in for the framework's change notice of a view's list of plain values (Lanlavik.Windows.Data.PropertyDescription:
// PrimitiveItemsChangedEventArgs, EntityListPrimitiveProperty.ItemsChanged): raised when a view's list is set, with the
// list it holds now.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class PrimitiveItemsChangedEventArgs<T> : EventArgs
    {
        public PrimitiveItemsChangedEventArgs(object view, IList<T> currentItems)
        {
            View = view;
            CurrentItems = currentItems;
        }

        public object View { get; private set; }

        public IList<T> CurrentItems { get; private set; }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        public event EventHandler<PrimitiveItemsChangedEventArgs<T>> ItemsChanged;

        private void OnItemsChanged(object view, IList<T> items)
        {
            var handler = ItemsChanged;
            if (handler != null) handler(this, new PrimitiveItemsChangedEventArgs<T>(view, items));
        }
    }
}
