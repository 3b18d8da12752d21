using System;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Module de saisie GC avec sa liste de navigation : naviguer vers un élément de la liste demande au module
    /// de le charger ; les entités enregistrées ou supprimées mettent la liste à jour.
    /// </summary>
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation> : UIItemModuleGC<TEntity, TView>
        where TEntity : class where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
        where TEntityList : class where TEntityListView : Lanlavik.Windows.Data.Internal.ViewBase<TEntityList>
        where TModuleNavigation : NavigationListeModule<TEntityList, TEntityListView>, new()
    {
        protected UIItemModuleGC() : this(false) { }

        protected UIItemModuleGC(bool sauverEtatFenetre)
        {
            SauverEtatFenetre = sauverEtatFenetre;
            ListeNavigation = new TModuleNavigation();
            UseManager(new NavigationManager(this));
        }

        /// <summary>Vrai quand l'écran garde l'état de sa fenêtre.</summary>
        public bool SauverEtatFenetre { get; private set; }

        /// <summary>La liste de navigation de l'écran.</summary>
        public TModuleNavigation ListeNavigation { get; private set; }

        public new NavigationManager Manager { get { return (NavigationManager)base.Manager; } }

        public partial class NavigationManager : ItemModuleManager
        {
            private readonly UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation> _module;

            public NavigationManager(UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation> module) : base(module)
            {
                _module = module;
            }

            public event NavigationListeHandler<TEntityList, TEntityListView> OnNavigationChanged;
            public event NavigationListeSelectionHandler<TEntityList, TEntityListView> OnNeedSelection;

            /// <summary>La liste de navigation du module.</summary>
            public TModuleNavigation ListeNavigation { get { return _module.ListeNavigation; } }

            /// <summary>Va à cet élément de la liste : le module le charge ; il ne devient courant que si le chargement réussit.</summary>
            public bool NaviguerVers(TEntityListView view)
            {
                if (view == null) return false;
                var e = new NavigationListeEventArgs<TEntityList, TEntityListView>(((EntityViewBase<TEntityList>)(object)view).Entity, view);
                var handler = OnNavigationChanged;
                if (handler != null) handler(_module, e);
                if (e.Sucess) ListeNavigation.CurrentItem = view;
                return e.Sucess;
            }

            /// <summary>L'élément de la liste qui est celui que le module montre, s'il y en a un.</summary>
            public TEntityListView ChercherElementDuModule()
            {
                var handler = OnNeedSelection;
                if (handler == null) return null;
                return ListeNavigation.CurrentItems.FirstOrDefault(v =>
                {
                    var e = new NavigationListeSelectionEventArgs<TEntityList, TEntityListView>(((EntityViewBase<TEntityList>)(object)v).Entity, v);
                    handler(_module, e);
                    return e.Selection;
                });
            }

            /// <summary>Ajoute l'entité enregistrée à la liste de navigation.</summary>
            public void AjouterElement(TEntityList entite) { ListeNavigation.Ajouter(entite); }

            /// <summary>Ajoute l'entité à la liste de navigation ; elle en devient l'élément courant si demandé.</summary>
            public void AjouterElement(TEntityList entite, bool rendreCourant)
            {
                var view = ListeNavigation.Ajouter(entite);
                if (rendreCourant) ListeNavigation.CurrentItem = view;
            }

            /// <summary>Met à jour l'élément de la liste qui est celui du module (le courant sinon) avec l'entité enregistrée.</summary>
            public void ModifierElement(TEntityList entite)
            {
                var view = ChercherElementDuModule() ?? ListeNavigation.CurrentItem;
                if (view == null) ListeNavigation.Ajouter(entite);
                else ListeNavigation.Modifier(view, entite);
            }

            /// <summary>Retire de la liste l'élément supprimé (le courant).</summary>
            public void SupprimerElementCourant() { ListeNavigation.SupprimerCourant(); }
        }
    }

    /// <summary>Module de saisie GC dont la liste de navigation montre ses éléments par la vue de base.</summary>
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TModuleNavigation>
        : UIItemModuleGC<TEntity, TView, TEntityList, EntityViewBase<TEntityList>, TModuleNavigation>
        where TEntity : class where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
        where TEntityList : class
        where TModuleNavigation : NavigationListeModule<TEntityList, EntityViewBase<TEntityList>>, new()
    {
        protected UIItemModuleGC() { }
        protected UIItemModuleGC(bool sauverEtatFenetre) : base(sauverEtatFenetre) { }
    }
}
