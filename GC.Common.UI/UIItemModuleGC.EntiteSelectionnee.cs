// Missing from the first commit, written from its caller (part 015's manufacturing-order entry, which updates the
// navigation list's selected element once an order is saved): the entity of the element selected in the navigation list.
namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        public partial class NavigationManager
        {
            /// <summary>L'entité de l'élément courant de la liste de navigation ; null s'il n'y en a pas.</summary>
            public TEntityList EntiteSelectionnee
            {
                get
                {
                    var view = ListeNavigation.CurrentItem;
                    return view == null ? null : ((Lanlavik.Windows.Data.EntityViewBase<TEntityList>)(object)view).Entity;
                }
            }
        }
    }
}
