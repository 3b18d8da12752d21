// Stands in for the maker's list description base (ListPropertyDescriptor, its PreviewInsertItem event and
// PreviewInsertItemEventArgs): an entity's list description is a list description; before an item view goes into a view's
// list (a new item, or an entity given to the list), the PreviewInsertItem handlers run with it, and one that sets
// Handled keeps it out (its entity is taken back out of the entity's list).
using System;
using System.Collections;

namespace Lanlavik.Windows.Data
{
    public partial class PreviewInsertItemEventArgs<TItemView> : EventArgs
    {
        public PreviewInsertItemEventArgs(TItemView newItem) { NewItem = newItem; }

        /// <summary>The item about to go in the list.</summary>
        public TItemView NewItem { get; private set; }

        public bool Handled { get; set; }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class ListPropertyDescriptor<TEntity, TView, TItem, TItemView, TList> : ViewProperty<TList>
    {
        protected ListPropertyDescriptor(string name) : base(name) { }

        public abstract event EventHandler<PreviewAddItemEventArgs<TItemView>> PreviewAddItem;

        public abstract event EventHandler<PreviewDeleteItemsEventArgs<TItemView>> PreviewDeleteItems;

        public event EventHandler<PreviewInsertItemEventArgs<TItemView>> PreviewInsertItem;

        /// <summary>Asks the handlers whether the item may go in the list; a refused item's entity leaves the entity list.</summary>
        internal bool InsertionAcceptee(object view, IList entityList, TItemView item, TItem entity)
        {
            var args = new PreviewInsertItemEventArgs<TItemView>(item);
            PreviewInsertItem?.Invoke(view, args);
            if (!args.Handled) return true;
            if (entityList != null && entity != null) entityList.Remove(entity);
            return false;
        }
    }
}
