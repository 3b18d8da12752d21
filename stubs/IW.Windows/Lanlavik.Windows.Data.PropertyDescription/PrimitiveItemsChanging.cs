// Stands in for the framework's list-of-values change preview (EntityListPrimitiveProperty.ItemsChanging,
// PrimitiveItemsChangingEventArgs): before a view's list of values is replaced, handlers see the current and proposed
// values, and may cancel the change.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class PrimitiveItemsChangingEventArgs<T> : EventArgs
    {
        public PrimitiveItemsChangingEventArgs(IList<T> proposedItems) { ProposedItems = proposedItems; }
        public IList<T> ProposedItems { get; private set; }
        /// <summary>The values before the change.</summary>
        public IList<T> CurrentItems { get; internal set; }
        /// <summary>Set by a handler to keep the current values.</summary>
        public bool CancelItems { get; set; }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        public event EventHandler<PrimitiveItemsChangingEventArgs<T>> ItemsChanging;

        /// <summary>Shows the handlers the current and proposed values; false when one cancelled the change.</summary>
        internal bool AvantChangement(object view, IList<T> value)
        {
            var handler = ItemsChanging;
            if (handler == null) return true;
            var e = new PrimitiveItemsChangingEventArgs<T>(value) { CurrentItems = Read(view) };
            handler(view, e);
            return !e.CancelItems;
        }
    }
}
