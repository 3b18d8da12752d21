// Stands in for the maker's instance description declared inside a view's entity scope (ViewBase<TEntity>.EntityInstanceProperty<TView>),
// as a module declares its own: the same description as EntityInstanceProperty<TEntity, TView>.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class EntityInstanceProperty<TView> : PropertyDescription.EntityInstanceProperty<TEntity, TView>
            where TView : ViewBase<TEntity>
        {
        }
    }
}
