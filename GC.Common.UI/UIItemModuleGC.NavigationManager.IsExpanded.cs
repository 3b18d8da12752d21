// GC's own module base (GC.Common.UI), missing from the first commit, written from its callers (the tank movement
// entry of 015 mirrors its IsExpanded into its manager): whether the navigation list is unfolded, the module's own
// IsListeExpanded.
namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        public partial class NavigationManager
        {
            /// <summary>Vrai quand la liste de navigation du module est dépliée.</summary>
            public bool IsExpanded
            {
                get { return _module.IsListeExpanded; }
                set { _module.IsListeExpanded = value; }
            }
        }
    }
}
