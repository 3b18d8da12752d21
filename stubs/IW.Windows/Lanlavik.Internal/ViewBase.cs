// Stands in for the maker's view base as it is named from the namespace Lanlavik.Internal (Lanlavik.Internal.ViewBase<TEntity>,
// read as Internal.ViewBase<X>.ViewCommandProperty<M> by the till customer's history, HistoriqueClientModule): the same view base
// as Lanlavik.Windows.Data.Internal.ViewBase<TEntity>, whose nested property descriptions (ViewCommandProperty<M>...) it carries.
namespace Lanlavik.Internal
{
    public abstract class ViewBase<TEntity> : Lanlavik.Windows.Data.Internal.ViewBase<TEntity> where TEntity : class
    {
    }
}
