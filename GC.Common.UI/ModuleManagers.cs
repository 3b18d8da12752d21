using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    // The manager that runs the commands of the GC's filter and navigation list modules, as a view reaches it
    // through its module (IUIModule.Manager).
    public abstract partial class FiltreListeModule<TFiltre, TFiltreView>
    {
        private ModuleManager _manager;

        ModuleManager IUIModule.Manager
        {
            get { return _manager ?? (_manager = new ModuleManager()); }
        }
    }

    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        private ModuleManager _manager;

        ModuleManager IUIModule.Manager
        {
            get { return _manager ?? (_manager = new ModuleManager()); }
        }
    }
}
