// Stands in for the maker's list module named by its entity alone (Lanlavik.Windows.Data.UIListModule<TEntity>):
// a list module whose items are shown through a plain view of the entity.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity> : UIListModule<TEntity, Lookups.Internal.PlainEntityView<TEntity>> where TEntity : class, new()
    {
    }
}
