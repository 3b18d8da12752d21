// Stands in for the framework's creation event of a list description (EntityListProperty.Created, ListPropertyEventArgs):
// once a view's list has been built from its entity's items, the description's handlers get that list (the blend entry
// sets up its totals there).
using System;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public class ListPropertyEventArgs<TItemView> : EventArgs
    {
        public ListPropertyEventArgs(object entityView, ListView<TItemView> list)
        {
            EntityView = entityView;
            List = list;
        }

        /// <summary>The view whose list was built.</summary>
        public object EntityView { get; private set; }

        /// <summary>The list just built.</summary>
        public ListView<TItemView> List { get; private set; }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<ListPropertyEventArgs<TItemView>> Created;

        private void RaiseCreated(TView view, ListView<TItemView> list)
        {
            if (Created != null) Created(this, new ListPropertyEventArgs<TItemView>(view, list));
        }
    }
}
