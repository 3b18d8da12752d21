// Missing from the first commit, written from its callers (part 015's manufacturing-order and shipment entries, which update
// the navigation list once a document is saved): the entity of the navigation list's element the module shows.
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        public partial class NavigationManager
        {
            /// <summary>
            /// L'entité de l'élément de la liste de navigation qui est celui que le module montre (le courant sinon), ou null :
            /// le module la compare à ce qu'il vient d'enregistrer pour ne mettre la liste à jour qu'au besoin.
            /// </summary>
            public TEntityList EntiteSelectionnee
            {
                get
                {
                    var view = ChercherElementDuModule() ?? ListeNavigation.CurrentItem;
                    return view == null ? null : ((EntityViewBase<TEntityList>)(object)view).Entity;
                }
            }
        }
    }
}
