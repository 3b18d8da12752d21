// Stands in for the maker's module base (Lanlavik.Windows.Data.UIModuleBase<TScope, TManager>, the base of a screen's
// module with its manager, and UIListModuleManager, the manager of a list module): a module is a view of its scope whose manager raises its commands.
// A list module (UIListModule<TEntity, TView>) is a UIModuleBase<ListOfEntities<TEntity>, UIListModuleManager>; its manager is a UIModuleManager.
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>The manager of a list module.</summary>
    public partial class UIListModuleManager : UIModuleManager
    {
        public UIListModuleManager(object module) { Owner = module; }
    }

    /// <summary>A screen's module: a view of its scope, with the manager raising its commands.</summary>
    public abstract partial class UIModuleBase<TScope, TManager> : ViewBase<TScope>
        where TScope : class where TManager : ModuleManager
    {
        public TManager Manager { get; protected set; }
    }
}

