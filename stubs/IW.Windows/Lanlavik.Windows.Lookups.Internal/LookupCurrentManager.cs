// Stands in for the maker's lookup module member CurrentManager (Lanlavik.Windows.Lookups.Internal): the manager of the
// lookup the module lists the items of, as the module's own code sees it.
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        protected LookupManagerBase CurrentManager
        {
            get { return ((ILookupModule)this).CurrentManager; }
        }
    }
}
