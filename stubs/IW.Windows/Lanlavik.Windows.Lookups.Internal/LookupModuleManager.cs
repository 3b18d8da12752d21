// Stands in for the maker's lookup modules' manager (Lanlavik.Windows.Lookups.Internal.UILookupModuleBase.Manager):
// the lookup's screen asks it for the command bindings that the module's handlers give (NeedCommandBindings).
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        private ModuleManager _manager;

        /// <summary>Raises the module's command events for its screen.</summary>
        public ModuleManager Manager
        {
            get { return _manager ?? (_manager = new ModuleManager { Owner = this }); }
        }
    }
}
