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
        public override event EventHandler<PreviewAddItemEventArgs<TItemView>> PreviewAddItem;

        internal bool AjoutAccepte(object view, ListView<TItemView> list)
        {
            // The item about to be added: a view of a new entity, not yet in the list.
            var nouveau = System.Activator.CreateInstance<TItemView>(); nouveau.ParentView = view; nouveau.OwnerPropertyName = Name;
            nouveau.Entity = (TItem)System.Activator.CreateInstance(typeof(TItem));
            var args = new PreviewAddItemEventArgs<TItemView> { NewItem = nouveau, ListView = list };
            var handler = PreviewAddItem;
            if (handler != null) handler(view, args);
            return !args.Handled;
        }
    }
}
