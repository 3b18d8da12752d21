// Stands in for the maker's ViewBase.SetValueWithoutEdit on a reference property: sets the entity's referenced entity to the
// one given, without opening an edit of the view.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValueWithoutEdit<TView, TRef, TRefView>(EntityReferenceProperty<TEntity, TView, TRef, TRefView> property, TRef value)
            where TView : EntityViewBase<TEntity> where TRef : class where TRefView : EntityViewBase<TRef>
        {
            var vue = this as EntityViewBase<TEntity>;
            var entity = vue == null ? null : vue.Entity;
            if (entity == null) throw new System.InvalidOperationException("The view has no entity.");
            typeof(TEntity).GetProperty(property.Name).SetValue(entity, value, null);
            ViewValues.Remove(property.Name);
            OnPropertyChanged(property.Name);
        }
    }
}
