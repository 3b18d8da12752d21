// Stands in for the maker's manager of a module with a navigation list (Lanlavik.Windows.Data.UINavigationListeManager:
// a module manager over the list of TEntity shown as TView, which its navigation module fills); the manufacturing entry
// (015) types its IsExpanded descriptor on a module of this manager.
namespace Lanlavik.Windows.Data
{
    public partial class UINavigationListeManager<TEntity, TView, TModuleNavigation> : UIModuleManager
        where TEntity : class
    {
    }
}
