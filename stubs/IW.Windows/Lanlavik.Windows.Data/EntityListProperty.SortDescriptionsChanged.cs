// Stands in for the maker's list property (Lanlavik.Windows.Data.PropertyDescription.EntityListProperty.SortDescriptionsChanged,
// Lanlavik.Windows.Data.NotifyCollectionChangedEventArgs<T>): a view's list tells the property's handlers when the sort
// order that its bound grids show changes (a column sorted again).
using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace Lanlavik.Windows.Data
{
    /// <summary>A change of a list's collection (here its sort order): what was done, and the list.</summary>
    public class NotifyCollectionChangedEventArgs<T> : EventArgs
    {
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, ListView<T> list)
        {
            Action = action;
            List = list;
        }

        public NotifyCollectionChangedAction Action { get; private set; }
        public ListView<T> List { get; private set; }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<NotifyCollectionChangedEventArgs<TItemView>> SortDescriptionsChanged;

        /// <summary>Once a view's list is built, a change of its sort order is passed on to the handlers (only when there are some).</summary>
        internal void SuivreTri(object view, ListView<TItemView> list)
        {
            if (SortDescriptionsChanged != null)
            {
                AbonnerTri(view, list);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AbonnerTri(object view, ListView<TItemView> list)
        {
            ((INotifyCollectionChanged)list.SortDescriptions).CollectionChanged += (s, e) =>
            {
                var handler = SortDescriptionsChanged;
                if (handler != null) handler(view, new NotifyCollectionChangedEventArgs<TItemView>(e.Action, list));
            };
        }
    }
}
