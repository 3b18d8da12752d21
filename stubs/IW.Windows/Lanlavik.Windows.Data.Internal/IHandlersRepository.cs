// Stands in for the maker's handlers repository (Lanlavik.Windows.Data.Internal.IHandlersRepository): a module that
// holds the handlers of its screen; a module shown inside another names that module as its parent repository.
namespace Lanlavik.Windows.Data.Internal
{
    public partial interface IHandlersRepository
    {
    }

    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>The module whose handlers this one falls back to; none by default.</summary>
        protected virtual IHandlersRepository ParentHandlersRepository
        {
            get { return null; }
        }
    }
}
