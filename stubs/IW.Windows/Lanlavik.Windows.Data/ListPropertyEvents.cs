// Stands in for the maker's list events and list views (Lanlavik.Windows.Data, .PropertyDescription): a list description
// filters its items through its PreviewFilter handlers, which the list view applies while Filtered; a list module's items
// (CurrentItemsProperty) tell when its current item changes.
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        private bool _filtered = true;
        internal Predicate<object> FilterItem;
        internal Func<object, TView> AddEntityItem;

        /// <summary>Whether the list's PreviewFilter handlers choose the items shown (true by default).</summary>
        public bool Filtered
        {
            get { return _filtered; }
            set { _filtered = value; ApplyFilter(); }
        }

        internal void ApplyFilter()
        {
            var items = CollectionViewSource.GetDefaultView(this);
            if (items.CanFilter) items.Filter = _filtered ? FilterItem : null;
        }

        /// <summary>The number of items shown (those the filter accepts).</summary>
        public int FilteredCount
        {
            get
            {
                var filter = CollectionViewSource.GetDefaultView(this).Filter;
                int n = 0;
                foreach (var item in this) if (filter == null || filter(item)) n++;
                return n;
            }
        }

        public bool MoveCurrentToFirst() { return CollectionViewSource.GetDefaultView(this).MoveCurrentToFirst(); }

        /// <summary>Adds these entities to the list the view shows, one item view each.</summary>
        public void AddRangeEntity<TEntity>(IEnumerable<TEntity> entities)
        {
            if (AddEntityItem == null) throw new NotSupportedException("This list view takes no entity.");
            foreach (var entity in entities)
            {
                var item = AddEntityItem(entity);
                if (PreviewInsert == null || PreviewInsert(item)) Add(item);
            }
        }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>The description of the module's items: its handlers follow the current item.</summary>
        public static readonly PropertyDescription.ListItemsProperty<TView> CurrentItemsProperty = new PropertyDescription.ListItemsProperty<TView>("CurrentItems");
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>Asks whether an item of a list is shown; Accept starts true.</summary>
    public partial class PreviewFilterEventArgs<TView> : EventArgs
    {
        public PreviewFilterEventArgs(TView view) { EntityView = view; Accept = true; }
        public TView EntityView { get; private set; }
        public bool Accept { get; set; }
    }

    /// <summary>The description of a list module's items.</summary>
    public partial class ListItemsProperty<TView>
    {
        public ListItemsProperty(string name) { Name = name; }
        public string Name { get; private set; }
        public event EventHandler<CurrentItemChangeEventArgs<TView>> CurrentItemChange;

        internal void RaiseCurrentItemChange(object module, CurrentItemChangeEventArgs<TView> e) { CurrentItemChange?.Invoke(module, e); }
    }

    public abstract partial class ViewProperty<T>
    {
        /// <summary>Called before each read of the property by a view.</summary>
        internal virtual void BeforeRead(object view) { }

        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object[]> _lus = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object[]>();

        /// <summary>True the first time this view reads the property for the entity it shows.</summary>
        internal bool FirstRead(object view)
        {
            var info = view.GetType().GetProperty("Entity");
            var entity = info == null ? null : info.GetValue(view, null);
            var seen = _lus.GetValue(view, v => new object[] { this });
            if (ReferenceEquals(seen[0], entity)) return false;
            seen[0] = entity;
            return true;
        }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<PreviewFilterEventArgs<TItemView>> PreviewFilter;

        /// <summary>The first read of the list for an entity hands the list its PreviewFilter handlers.</summary>
        internal override void BeforeRead(object view)
        {
            AvantLectureVisible(view);
            if (PreviewFilter == null || !FirstRead(view)) return;
            var list = Read(view);
            list.FilterItem = o =>
            {
                var e = new PreviewFilterEventArgs<TItemView>((TItemView)o);
                PreviewFilter(this, e);
                return e.Accept;
            };
            list.ApplyFilter();
        }
    }
}
