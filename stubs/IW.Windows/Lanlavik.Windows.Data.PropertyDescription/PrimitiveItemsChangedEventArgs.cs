// Stands in for the framework's list-of-values change notice (EntityListPrimitiveProperty.ItemsChanged,
// PrimitiveItemsChangedEventArgs): once a view's list of values is replaced, handlers see the new values.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public class PrimitiveItemsChangedEventArgs<T> : EventArgs
    {
        public PrimitiveItemsChangedEventArgs(IList<T> currentItems) { CurrentItems = currentItems; }
        public IList<T> CurrentItems { get; private set; }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        public event EventHandler<PrimitiveItemsChangedEventArgs<T>> ItemsChanged;

        internal void ApresChangement(object view, IList<T> value)
        {
            var handler = ItemsChanged;
            if (handler != null) handler(view, new PrimitiveItemsChangedEventArgs<T>(value));
        }
    }
}
