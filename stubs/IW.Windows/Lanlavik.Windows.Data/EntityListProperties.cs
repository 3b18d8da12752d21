// Stands in for the maker's list and reference descriptions (EntityListProperty, EntityReferenceProperty,
// EntityListPrimitiveProperty) and its ListView<TView>: the view of an entity's list holds one item view
// per entity of the list (built once per view), the view of a reference wraps the referenced entity.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView> : ListViewBase<TView>
    {
        public ListView() { }
        public ListView(IEnumerable<TView> views) : base(views) { }

        internal System.Func<TView> NewItem;

        /// <summary>Adds a new item (a new entity in the list the view shows) and returns its view.</summary>
        public TView Add()
        {
            if (NewItem == null) throw new System.NotSupportedException("This list view builds no new item.");
            if (PreviewAdd != null && !PreviewAdd()) return default(TView);
            var view = NewItem();
            if (PreviewInsert != null && !PreviewInsert(view)) return default(TView);
            Add(view);
            if (ItemAdded != null) ItemAdded(view);
            return view;
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal static class EntityMember
    {
        internal static object Get(object entity, string name)
        {
            return entity == null ? null : entity.GetType().GetProperty(name).GetValue(entity, null);
        }

        internal static TItemView Wrap<TItem, TItemView>(TItem item, object parent) where TItem : class where TItemView : EntityViewBase<TItem>
        {
            if (item == null) return null;
            var view = System.Activator.CreateInstance<TItemView>();
            view.ParentView = parent;
            view.Entity = item;
            return view;
        }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView> : ListPropertyDescriptor<TEntity, TView, TItem, TItemView, ListView<TItemView>>
        where TEntity : class where TView : EntityViewBase<TEntity> where TItem : class where TItemView : EntityViewBase<TItem>
    {
        public EntityListProperty(string name) : base(name) { }

        protected internal override ListView<TItemView> Read(object view)
        {
            var v = (TView)view;
            object cached;
            if (v.ViewValues.TryGetValue(Name, out cached) && ((KeyValuePair<object, ListView<TItemView>>)cached).Key == (object)v.Entity)
                return ((KeyValuePair<object, ListView<TItemView>>)cached).Value;
            var items = EntityMember.Get(v.Entity, Name) as IEnumerable;
            var list = new ListView<TItemView>(items == null ? Enumerable.Empty<TItemView>()
                : items.Cast<TItem>().Select(i => EntityMember.Wrap<TItem, TItemView>(i, v)));
            foreach (var itemView in list) if (itemView != null) itemView.OwnerPropertyName = Name;
            var entityList = items as IList;
            list.PreviewAdd = () => AjoutAccepte(v, list);
            list.ItemAdded = itemView => RaiseAddItem(v, list, itemView);
            list.PreviewDelete = deleted => SuppressionAcceptee(v, list, deleted);
            list.AfterDelete = deleted => SuppressionFaite(v, list, deleted);
            list.PreviewInsert = itemView => InsertionAcceptee(v, entityList, itemView, itemView == null ? null : itemView.Entity);
            if (entityList != null)
                list.NewItem = () =>
                {
                    var item = (TItem)System.Activator.CreateInstance(typeof(TItem));
                    entityList.Add(item);
                    var itemView = System.Activator.CreateInstance<TItemView>(); itemView.ParentView = v; itemView.OwnerPropertyName = Name;
                    itemView.MarkAsNew();
                    itemView.Entity = item;
                    return itemView;
                };
            if (entityList != null)
                list.AddEntityItem = e => { entityList.Add(e); return EntityMember.Wrap<TItem, TItemView>((TItem)e, v); };
            v.ViewValues[Name] = new KeyValuePair<object, ListView<TItemView>>(v.Entity, list);
            SuivreTri(v, list);
            SuivreGroupes(v, list);
            SuivreCourant(v, list);
            RaiseCreated(v, list);
            return list;
        }

        protected internal override void Write(object view, ListView<TItemView> value)
        {
            throw new System.NotSupportedException("The list of a view is read-only.");
        }
    }

    public partial class EntityReferenceProperty<TEntity, TView, TRef, TRefView> : ViewProperty<TRefView>
        where TEntity : class where TView : EntityViewBase<TEntity> where TRef : class where TRefView : EntityViewBase<TRef>
    {
        public EntityReferenceProperty(string name) : base(name) { }

        protected internal override TRefView Read(object view)
        {
            return EntityMember.Wrap<TRef, TRefView>(EntityMember.Get(((TView)view).Entity, Name) as TRef, view);
        }

        protected internal override void Write(object view, TRefView value)
        {
            var v = (TView)view;
            v.Entity.GetType().GetProperty(Name).SetValue(v.Entity, value == null ? null : value.Entity, null);
            v.OnPropertyChanged(Name);
        }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T> : ViewProperty<IList<T>>
        where TEntity : class where TView : EntityViewBase<TEntity>
    {
        public EntityListPrimitiveProperty(string name) : base(name) { }

        protected internal override IList<T> Read(object view) { return EntityMember.Get(((TView)view).Entity, Name) as IList<T>; }

        protected internal override void Write(object view, IList<T> value)
        {
            var v = (TView)view;
            if (!AvantChangement(view, value)) return;
            v.Entity.GetType().GetProperty(Name).SetValue(v.Entity, value, null);
            v.OnPropertyChanged(Name);
            ApresChangement(view, value);
        }
    }
}
