// Stands in for the framework's item-module manager contract under the name MIBEVIOItemModuleManager (namespace Lanlavik),
// through which a module adds a new item without knowing its manager's type: every item module's manager is one, and
// Add makes a new item the current one.
namespace Lanlavik
{
    public partial interface MIBEVIOItemModuleManager
    {
        object Add();
    }
}

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        public partial class ItemModuleManager : MIBEVIOItemModuleManager
        {
            object MIBEVIOItemModuleManager.Add() { return Add(); }
        }
    }
}
