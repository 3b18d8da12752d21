// Missing from the first commit, written from its caller (part 005's regional settings, which opens on the first tax
// warehouse of its list): the navigation goes to the first element of the list (loaded first when still empty), which the
// module then loads.
using System.Linq;

namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        public partial class NavigationManager
        {
            /// <summary>Va au premier élément de la liste de navigation ; faux s'il n'y en a pas ou s'il n'a pu être chargé.</summary>
            public bool PositionnerPremier()
            {
                if (ListeNavigation.CurrentItems.Count == 0)
                {
                    ListeNavigation.Charger();
                }
                return NaviguerVers(ListeNavigation.CurrentItems.FirstOrDefault());
            }
        }
    }
}
