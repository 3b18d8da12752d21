// Stands in for the maker's property and list events (Lanlavik.Windows.Data.PropertyDescription): a property's value is
// loaded the first time a view reads it (LoadingValueOnVisible); a list description filters its items (PreviewFilter) and
// tells when its current item changes (CurrentItemChange); a primitive list tells when it is replaced (ItemsChanged);
// a list module's items (CurrentItemsProperty) tell when its current item changes and when an item is added.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>A value of a primitive list, as a list of views shows it.</summary>
    public partial class PrimitiveView<T>
    {
        public T Value { get; set; }
    }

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

        /// <summary>Runs the filter and the sort again.</summary>
        public void Refresh() { CollectionViewSource.GetDefaultView(this).Refresh(); }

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
            foreach (var entity in entities) Add(AddEntityItem(entity));
        }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>The description of the module's items: its handlers follow the current item and the items added.</summary>
        public static readonly PropertyDescription.ListItemsProperty<TView> CurrentItemsProperty = new PropertyDescription.ListItemsProperty<TView>("CurrentItems");
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class CurrentItemChangeEventArgs<TView> : EventArgs
    {
        public CurrentItemChangeEventArgs(TView oldItem, TView newItem) { OldCurrentItem = oldItem; NewCurrentItem = newItem; }
        public TView OldCurrentItem { get; private set; }
        public TView NewCurrentItem { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>Asks whether an item of a list is shown; Accept starts true.</summary>
    public partial class PreviewFilterEventArgs<TView> : EventArgs
    {
        public PreviewFilterEventArgs(TView view) { EntityView = view; Accept = true; }
        public TView EntityView { get; private set; }
        public bool Accept { get; set; }
    }

    public partial class AddItemEventArgs<TView> : EventArgs
    {
        public AddItemEventArgs(TView item) { NewItem = item; }
        public TView NewItem { get; private set; }
    }

    public partial class PrimitiveItemsChangedEventArgs<T> : EventArgs
    {
        public PrimitiveItemsChangedEventArgs(IList<T> items) { CurrentItems = items ?? new List<T>(); }
        public IList<T> CurrentItems { get; private set; }
    }

    /// <summary>A view reads a property for the first time: its handlers load the value.</summary>
    public partial class LoadingOnVisibleEventArgs<TView> : EventArgs
    {
        public LoadingOnVisibleEventArgs(TView view) { ParentView = view; }
        public TView ParentView { get; private set; }
    }

    /// <summary>The description of a list module's items.</summary>
    public partial class ListItemsProperty<TView>
    {
        public ListItemsProperty(string name) { Name = name; }
        public string Name { get; private set; }
        public event EventHandler<CurrentItemChangeEventArgs<TView>> CurrentItemChange;
        public event EventHandler<AddItemEventArgs<TView>> AddItem;

        internal void RaiseCurrentItemChange(object module, CurrentItemChangeEventArgs<TView> e) { CurrentItemChange?.Invoke(module, e); }
        internal void RaiseAddItem(object module, TView item) { AddItem?.Invoke(module, new AddItemEventArgs<TView>(item)); }
    }

    public abstract partial class ViewProperty<T>
    {
        /// <summary>Called before each read of the property by a view.</summary>
        internal virtual void BeforeRead(object view) { }

        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object[]> _lus = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object[]>();

        /// <summary>True the first time this view reads the property for the entity it shows (its value is then loaded).</summary>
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

    public abstract partial class UpdatablePropertyDescriptor<TEntity, TView, T>
    {
        public event EventHandler<LoadingOnVisibleEventArgs<TView>> LoadingValueOnVisible;

        internal override void BeforeRead(object view)
        {
            if (LoadingValueOnVisible != null && FirstRead(view)) LoadingValueOnVisible(this, new LoadingOnVisibleEventArgs<TView>((TView)view));
        }
    }

    public partial class EntityReferenceProperty<TEntity, TView, TRef, TRefView>
    {
        public event EventHandler<LoadingOnVisibleEventArgs<TView>> LoadingValueOnVisible;

        internal override void BeforeRead(object view)
        {
            if (LoadingValueOnVisible != null && FirstRead(view)) LoadingValueOnVisible(this, new LoadingOnVisibleEventArgs<TView>((TView)view));
        }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<LoadingOnVisibleEventArgs<TView>> LoadingValueOnVisible;
        public event EventHandler<PreviewFilterEventArgs<TItemView>> PreviewFilter;
        public event EventHandler<CurrentItemChangeEventArgs<TItemView>> CurrentItemChange;

        internal override void BeforeRead(object view)
        {
            if (FirstRead(view))
            {
                LoadingValueOnVisible?.Invoke(this, new LoadingOnVisibleEventArgs<TView>((TView)view));
                Follow(Read(view));
            }
        }

        /// <summary>Filters the list's items through PreviewFilter and raises CurrentItemChange when its current item moves.</summary>
        private void Follow(ListView<TItemView> list)
        {
            ICollectionView items = CollectionViewSource.GetDefaultView(list);
            if (PreviewFilter != null)
            {
                list.FilterItem = o =>
                {
                    var e = new PreviewFilterEventArgs<TItemView>((TItemView)o);
                    PreviewFilter(this, e);
                    return e.Accept;
                };
                list.ApplyFilter();
            }
            var current = list.CurrentItem;
            items.CurrentChanged += (s, a) =>
            {
                var previous = current;
                current = list.CurrentItem;
                CurrentItemChange?.Invoke(this, new CurrentItemChangeEventArgs<TItemView>(previous, current));
            };
        }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        public event EventHandler<PrimitiveItemsChangedEventArgs<T>> ItemsChanged;
        // the stand-in's primitive list has no current item: this is never raised
        public event EventHandler<CurrentItemChangeEventArgs<PrimitiveView<T>>> CurrentItemChange;

        /// <summary>Replaces the view's list and tells the ItemsChanged handlers.</summary>
        public void SetItems(TView view, IList<T> items)
        {
            Write(view, items);
            ItemsChanged?.Invoke(this, new PrimitiveItemsChangedEventArgs<T>(items));
        }
    }
}
