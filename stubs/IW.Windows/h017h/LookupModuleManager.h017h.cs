// Stands in for the maker's lookup-module manager (UILookupModuleBase.Manager): the module's command events, among them the
// command bindings its screen asks for (NeedCommandBindings, raised with the lookup module as sender).
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        private LookupModuleManager _manager;

        public LookupModuleManager Manager
        {
            get { return _manager ?? (_manager = new LookupModuleManager(this)); }
        }
    }

    public partial class LookupModuleManager : ModuleManager
    {
        internal LookupModuleManager(object module)
        {
            Owner = module;
        }
    }
}
