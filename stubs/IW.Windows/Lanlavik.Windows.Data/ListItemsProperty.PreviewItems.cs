// Stands in for the maker's list-module item previews (ListItemsProperty.PreviewAddItem / PreviewDeleteItems): before an
// item goes into a list module's items (a new one, or one given as an entity), the handlers of its items description get
// that item (one that sets Handled keeps it out); before items are taken out,
// the PreviewDeleteItems handlers run (one that sets Handled keeps them). A list module's items also take entities
// (AddRangeEntity), one new view each.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>Asked with each item that Add or AddRangeEntity is about to put in the list; false keeps it out.</summary>
        internal Func<TView, bool> PreviewInsert;
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>Hands the module's items the previews of its items description and the view of an entity.</summary>
        private void RelierApercusElements()
        {
            CurrentItems.PreviewInsert = v => CurrentItemsProperty.AjoutAccepte(this, v);
            CurrentItems.PreviewDelete = items => CurrentItemsProperty.SuppressionAcceptee(this, CurrentItems, items);
            CurrentItems.AfterDelete = items => CurrentItemsProperty.RaiseDeleteItems(this, CurrentItems, items);
            CurrentItems.AddEntityItem = e => CreerVue(this, (TEntity)e);
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ListItemsProperty<TView>
    {
        public event EventHandler<PreviewAddItemEventArgs<TView>> PreviewAddItem;

        public event EventHandler<PreviewDeleteItemsEventArgs<TView>> PreviewDeleteItems;

        internal bool AjoutAccepte(object module, TView newItem)
        {
            var args = new PreviewAddItemEventArgs<TView> { NewItem = newItem };
            PreviewAddItem?.Invoke(module, args);
            return !args.Handled;
        }

        internal bool SuppressionAcceptee(object module, ListView<TView> list, IList<TView> items)
        {
            var args = new PreviewDeleteItemsEventArgs<TView>(list, items);
            PreviewDeleteItems?.Invoke(module, args);
            return !args.Handled;
        }
    }
}
