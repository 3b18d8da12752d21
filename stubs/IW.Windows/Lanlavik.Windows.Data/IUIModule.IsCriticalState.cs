// Stands in for the maker's module state as its views see it (IUIModule.IsCriticalState): a view sets it on its module
// when the screen is to close (the history purge, once the purge has run); the lookup modules hold it like the others.
namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule
    {
        /// <summary>True once the screen is to close.</summary>
        bool IsCriticalState { get; set; }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        /// <summary>True once the lookup is to close.</summary>
        public bool IsCriticalState { get; set; }
    }
}
