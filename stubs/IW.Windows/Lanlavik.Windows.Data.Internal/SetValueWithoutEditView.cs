// Stands in for the maker's ViewBase.SetValueWithoutEdit(view, entity): shows a new entity (a recomputed copy of the one
// edited) in one of the module's entity views without opening an edit of the module; every bound value of the view
// is refreshed from it, as EntityViewBase.Entity does.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValueWithoutEdit<TViewEntity>(EntityViewBase<TViewEntity> view, TViewEntity entity) where TViewEntity : class
        {
            Requires.NotNull(view, "view");
            view.Entity = entity;
        }
    }
}
