// Stands in for the maker's list property (Lanlavik.Windows.Data.PropertyDescription.EntityListProperty.GroupDescriptionsChanged):
// a view's list tells the property's handlers when the grouping that its bound grids show changes, as SortDescriptionsChanged
// does for the sort order.
using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<NotifyCollectionChangedEventArgs<TItemView>> GroupDescriptionsChanged;

        /// <summary>Once a view's list is built, a change of its grouping is passed on to the handlers (only when there are some).</summary>
        internal void SuivreGroupes(object view, ListView<TItemView> list)
        {
            if (GroupDescriptionsChanged != null)
            {
                AbonnerGroupes(view, list);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AbonnerGroupes(object view, ListView<TItemView> list)
        {
            ((INotifyCollectionChanged)list.GroupDescriptions).CollectionChanged += (s, e) =>
            {
                var handler = GroupDescriptionsChanged;
                if (handler != null) handler(view, new NotifyCollectionChangedEventArgs<TItemView>(e.Action, list));
            };
        }
    }
}
