// Stands in for more of the maker's list view (Lanlavik.Windows.Data.ListView<TView>): the edit of its current item, an
// entity added as a new view, and the refresh of its default collection view (now, or deferred until the returned object is disposed).
// Also a view's notice that all its properties may have changed.
using System;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>Begins the edit of the current item.</summary>
        public void BeginEdit()
        {
            var vue = CurrentItem as Internal.IVueEnEdition;
            if (vue != null) vue.BeginEdit();
        }

        /// <summary>Adds a view of the entity at the end of the list; returns its index.</summary>
        public int AddEntity(object entity)
        {
            TView vue = Activator.CreateInstance<TView>();
            typeof(TView).GetProperty("Entity").SetValue(vue, entity, null);
            Add(vue);
            return IndexOf(vue);
        }

        public void Refresh() { CollectionViewSource.GetDefaultView(this).Refresh(); }

        public IDisposable DeferRefresh() { return CollectionViewSource.GetDefaultView(this).DeferRefresh(); }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>The edit of a view, whatever its entity.</summary>
    internal interface IVueEnEdition
    {
        void BeginEdit();
    }

    public abstract partial class ViewBase<TEntity> : IVueEnEdition
    {
        /// <summary>Tells the view's bindings that every property may have changed.</summary>
        public void RaisePropertiesChanged() { OnPropertyChanged(string.Empty); }
    }
}
