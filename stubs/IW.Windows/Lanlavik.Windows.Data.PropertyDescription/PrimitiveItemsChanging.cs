// Stands in for the framework's list-of-values change preview (EntityListPrimitiveProperty.ItemsChanging,
// PrimitiveItemsChangingEventArgs): before a view's list of values is replaced, handlers see the proposed values.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class PrimitiveItemsChangingEventArgs<T> : EventArgs
    {
        public PrimitiveItemsChangingEventArgs(IList<T> proposedItems) { ProposedItems = proposedItems; }
        public IList<T> ProposedItems { get; private set; }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        public event EventHandler<PrimitiveItemsChangingEventArgs<T>> ItemsChanging;

        internal void AvantChangement(object view, IList<T> value)
        {
            var handler = ItemsChanging;
            if (handler != null) handler(view, new PrimitiveItemsChangingEventArgs<T>(value));
        }
    }
}
