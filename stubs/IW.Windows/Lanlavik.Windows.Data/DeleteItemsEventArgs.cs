// Stands in for the maker's list-property delete events (EntityListProperty.PreviewDeleteItems / DeleteItems,
// PreviewDeleteItemsEventArgs<T>, DeleteItemsEventArgs<T>, ListView.IsCancelingEdit): before a list view of an entity's list
// takes items out, the property's PreviewDeleteItems handlers run (one that sets Handled keeps the items); once they are
// out, its DeleteItems handlers run.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    public partial class PreviewDeleteItemsEventArgs<TItemView> : EventArgs
    {
        public PreviewDeleteItemsEventArgs(ListView<TItemView> listView, IList<TItemView> deleteItems) { ListView = listView; DeleteItems = deleteItems; }
        public ListView<TItemView> ListView { get; private set; }
        public IList<TItemView> DeleteItems { get; private set; }
        /// <summary>Set to keep the items in the list.</summary>
        public bool Handled { get; set; }
    }

    public partial class ListView<TView>
    {
        internal Func<IList<TView>, bool> PreviewDelete;
        internal Action<IList<TView>> AfterDelete;

        /// <summary>True while a cancelled edit takes items back out of the list (they are reverted, not deleted). The stand-in's cancel
        /// puts the entity's values back without taking items out of its list views, so nothing sets it yet.</summary>
        public bool IsCancelingEdit { get; internal set; }

        protected override void RemoveItem(int index)
        {
            var items = new List<TView> { this[index] };
            if (PreviewDelete != null && !PreviewDelete(items)) return;
            base.RemoveItem(index);
            if (AfterDelete != null) AfterDelete(items);
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    // Read under Lanlavik.Windows.Data.PropertyDescription, as the property descriptions' other event arguments.
    public partial class DeleteItemsEventArgs<TItemView> : EventArgs
    {
        public DeleteItemsEventArgs(ListView<TItemView> listView, IList<TItemView> deleteItems) { ListView = listView; DeleteItems = deleteItems; }
        public ListView<TItemView> ListView { get; private set; }
        public IList<TItemView> DeleteItems { get; private set; }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public override event EventHandler<PreviewDeleteItemsEventArgs<TItemView>> PreviewDeleteItems;
        public event EventHandler<DeleteItemsEventArgs<TItemView>> DeleteItems;

        internal bool SuppressionAcceptee(object view, ListView<TItemView> list, IList<TItemView> items)
        {
            foreach (var item in items) if (EntityInstanceProperty<TItem, TItemView>.RaisePreviewDelete(item)) return false;
            var args = new PreviewDeleteItemsEventArgs<TItemView>(list, items);
            var handler = PreviewDeleteItems;
            if (handler != null) handler(view, args);
            return !args.Handled;
        }

        internal void SuppressionFaite(object view, ListView<TItemView> list, IList<TItemView> items)
        {
            var handler = DeleteItems;
            if (handler != null) handler(view, new DeleteItemsEventArgs<TItemView>(list, items));
            foreach (var item in items) PropertyDescription.EntityInstanceProperty<TItem, TItemView>.SignalerSuppression(item);
        }
    }
}
