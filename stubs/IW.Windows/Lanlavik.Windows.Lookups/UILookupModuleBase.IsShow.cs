// Stands in for the maker's lookup state (Lanlavik.Windows.Lookups.Internal.UILookupModuleBase.IsShow): true once the lookup
// has been opened (its Open not cancelled).
namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        public bool IsShow { get; private set; }
    }
}
