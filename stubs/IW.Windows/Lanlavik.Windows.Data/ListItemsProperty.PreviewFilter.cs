// Stands in for the maker's list-module item filter (ListItemsProperty.PreviewFilter): the handlers of a list module's
// items description choose the items its list shows (while the list is Filtered); a module that filters its items
// ties its list to them (RelierFiltreElements).
using System;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>Has the module's items shown as the PreviewFilter handlers of its items description accept them.</summary>
        protected void RelierFiltreElements()
        {
            CurrentItems.FilterItem = o => CurrentItemsProperty.FiltreAccepte(this, (TView)o);
            CurrentItems.ApplyFilter();
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ListItemsProperty<TView>
    {
        public event EventHandler<PreviewFilterEventArgs<TView>> PreviewFilter;

        internal bool FiltreAccepte(object module, TView item)
        {
            var args = new PreviewFilterEventArgs<TView>(item);
            PreviewFilter?.Invoke(module, args);
            return args.Accept;
        }
    }
}
