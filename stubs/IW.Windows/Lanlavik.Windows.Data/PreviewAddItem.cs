// Stands in for the framework's list-property add preview (EntityListProperty.PreviewAddItem, PreviewAddItemEventArgs):
// before a list view adds a new item, the property's handlers run; one that sets Handled refuses the add.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class PreviewAddItemEventArgs<TItemView> : EventArgs
    {
        public bool Handled { get; set; }
    }

    public partial class ListView<TView>
    {
        internal Func<bool> PreviewAdd;
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<PreviewAddItemEventArgs<TItemView>> PreviewAddItem;

        internal bool AjoutAccepte(object view)
        {
            var args = new PreviewAddItemEventArgs<TItemView>();
            var handler = PreviewAddItem;
            if (handler != null) handler(view, args);
            return !args.Handled;
        }
    }
}
