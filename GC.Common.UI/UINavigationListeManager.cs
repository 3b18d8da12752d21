// GC's own module manager type (GC.Common.UI), missing from the first commit, written from its callers (the tank
// movement and manufacturing entries of 015, whose IsExpanded descriptor is declared on UIModuleBase over this manager):
// the manager of a GC item module with its navigation list, as those descriptors name it. The GC's item modules are
// UIItemModuleGC, whose manager is their NavigationManager; the descriptors are read and written on them as views of
// their scope (see the view-value stand-in), so no member of this type is called.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class UINavigationListeManager<TEntityList, TEntityListView, TModuleNavigation> : UIModuleManager
        where TEntityList : class
        where TEntityListView : Lanlavik.Windows.Data.Internal.ViewBase<TEntityList>
        where TModuleNavigation : NavigationListeModule<TEntityList, TEntityListView>, new()
    {
    }
}
