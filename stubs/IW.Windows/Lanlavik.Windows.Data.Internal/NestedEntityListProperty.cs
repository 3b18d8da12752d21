// Stands in for the maker's view layer (Lanlavik.Windows.Data.Internal.ViewBase<TEntity>.EntityListProperty<TView, TItem, TItemView>):
// a list of entities of the view's entity, declared inside the view's entity scope.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class EntityListProperty<TView, TItem, TItemView> : PropertyDescription.EntityListProperty<TEntity, TView, TItem, TItemView>
            where TView : EntityViewBase<TEntity> where TItem : class where TItemView : EntityViewBase<TItem>
        {
            public EntityListProperty(string name) : base(name) { }
        }
    }
}
