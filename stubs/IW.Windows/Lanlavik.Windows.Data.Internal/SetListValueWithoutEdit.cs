// Stands in for the maker's ViewBase.SetValueWithoutEdit on a list property: replaces the items of the entity's list member
// by those given, without opening an edit of the view; the view's list is rebuilt on its next read.
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValueWithoutEdit<TView, TItem, TItemView>(EntityListProperty<TEntity, TView, TItem, TItemView> property, IEnumerable<TItem> items)
            where TView : EntityViewBase<TEntity> where TItem : class where TItemView : EntityViewBase<TItem>
        {
            var vue = this as EntityViewBase<TEntity>;
            var entity = vue == null ? null : vue.Entity;
            if (entity == null) throw new System.InvalidOperationException("The view has no entity.");
            var info = typeof(TEntity).GetProperty(property.Name);
            var values = items == null ? new List<TItem>() : new List<TItem>(items);
            var current = info.GetValue(entity, null) as IList;
            if (info.CanWrite && info.PropertyType.IsAssignableFrom(typeof(List<TItem>)))
            {
                info.SetValue(entity, values, null);
            }
            else if (current != null)
            {
                current.Clear();
                foreach (var item in values) current.Add(item);
            }
            else
            {
                throw new System.InvalidOperationException("The list " + property.Name + " cannot be set.");
            }
            ViewValues.Remove(property.Name);
            OnPropertyChanged(property.Name);
        }
    }
}
