// Stands in for the maker's lookup filter mode (Lanlavik.Windows.Lookups.Internal.UILookupModuleBase.InFilter): true while
// the module serves the text typed in its lookup box (its incremental filter) rather than its opened window; the module is
// also the filter resolver that the lookup's filter plugin is given (Lanlavik.Data.Query.IFilterResolver).
namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView> : Lanlavik.Data.Query.IFilterResolver
    {
        /// <summary>True while the module matches a typed text without its window open (the lookup box's filter).</summary>
        public bool InFilter { get; private set; }

        /// <summary>Runs a match of typed text in filter mode when the module's window is not open.</summary>
        private TView SelectTextInFilter(System.Func<TView> match)
        {
            bool precedent = InFilter;
            InFilter = !IsShow;
            try { return match(); }
            finally { InFilter = precedent; }
        }
    }
}
