// Stands in for more of the maker's list view (Lanlavik.Windows.Data.ListView<TView>): the edit of its items (begun on
// the current item, ended on every item in edit, checked through the items' error reports), an entity added as a new
// view, and the refresh of its default collection view (now, or deferred until the returned object is disposed).
// Also a view's notice that all its properties may have changed.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>True while one of the list's items is in edit.</summary>
        public bool IsEditing { get { return this.OfType<Internal.IVueEnEdition>().Any(v => v.IsEditing); } }

        /// <summary>Begins the edit of the current item.</summary>
        public void BeginEdit()
        {
            var vue = CurrentItem as Internal.IVueEnEdition;
            if (vue != null) vue.BeginEdit();
        }

        /// <summary>Ends the edit of every item in edit.</summary>
        public void EndEdit()
        {
            foreach (var vue in this.OfType<Internal.IVueEnEdition>().Where(v => v.IsEditing).ToList()) vue.EndEdit();
        }

        /// <summary>False when an item in edit reports an error.</summary>
        public bool Validate(CultureInfo culture)
        {
            return !this.OfType<Internal.IVueEnEdition>().Where(v => v.IsEditing).OfType<IDataErrorInfo>().Any(v => !string.IsNullOrEmpty(v.Error));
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
        bool IsEditing { get; }
        void BeginEdit();
        void EndEdit();
    }

    public abstract partial class ViewBase<TEntity> : IVueEnEdition
    {
        /// <summary>Tells the view's bindings that every property may have changed.</summary>
        public void RaisePropertiesChanged() { OnPropertyChanged(string.Empty); }
    }
}
