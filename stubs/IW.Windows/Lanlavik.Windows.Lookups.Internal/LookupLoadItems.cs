// Stands in for the maker's lookup LoadItems(bool): the load that may force a reload; the stand-in keeps no cache, every
// load reads the items again.
namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        public void LoadItems(bool forcerRechargement) { LoadItems(); }
    }
}
