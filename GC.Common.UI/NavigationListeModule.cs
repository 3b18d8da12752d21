using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Liste de navigation d'un écran de saisie : les éléments que LoadItems donne, triés, et l'élément courant.
    /// </summary>
    public abstract partial class NavigationListeModule<TEntity, TView> : ViewBase<ListOfEntities<TEntity>>, IUIModule
        where TEntity : class where TView : ViewBase<TEntity>
    {
        private TView _currentItem;

        protected NavigationListeModule()
        {
            CurrentItems = new ListView<TView>();
        }

        public T InstanceFor<T>() where T : class, new() { return ModuleInstances.For<T>(); }

        /// <summary>Les vues des éléments de la liste.</summary>
        public ListView<TView> CurrentItems { get; private set; }

        /// <summary>L'élément courant de la liste.</summary>
        public TView CurrentItem
        {
            get { return _currentItem; }
            set { _currentItem = value; OnPropertyChanged("CurrentItem"); }
        }

        /// <summary>Les éléments à naviguer.</summary>
        protected abstract IList<TEntity> LoadItems();

        /// <summary>Met à jour la vue de la liste avec l'entité enregistrée : par défaut, la vue montre cette entité.</summary>
        protected virtual void MiseAJourViewSuivantUneEntite(TEntity entite, TView view)
        {
            ((EntityViewBase<TEntity>)(object)view).Entity = entite;
        }

        /// <summary>Tri appliqué au chargement : aucun par défaut.</summary>
        protected virtual void DefinirTrieParDefautSurChargement()
        {
            CurrentItems.SortDescriptions.Clear();
        }

        /// <summary>Charge la liste, applique le tri par défaut ; le premier élément devient courant.</summary>
        public void Charger()
        {
            CurrentItems.Clear();
            foreach (var entite in LoadItems() ?? new List<TEntity>())
                CurrentItems.Add(EntityViewFactory.Create<TView, TEntity>(entite, this));
            DefinirTrieParDefautSurChargement();
            CurrentItem = CurrentItems.FirstOrDefault();
        }

        /// <summary>Ajoute l'entité à la liste ; elle devient courante.</summary>
        public TView Ajouter(TEntity entite)
        {
            var view = EntityViewFactory.Create<TView, TEntity>(entite, this);
            CurrentItems.Add(view);
            CurrentItem = view;
            return view;
        }

        /// <summary>Met à jour la vue donnée avec l'entité ; elle devient courante.</summary>
        public void Modifier(TView view, TEntity entite)
        {
            MiseAJourViewSuivantUneEntite(entite, view);
            CurrentItem = view;
        }

        /// <summary>Retire l'élément courant ; le suivant (ou le précédent en fin de liste) devient courant.</summary>
        public void SupprimerCourant()
        {
            if (CurrentItem == null) return;
            var index = CurrentItems.IndexOf(CurrentItem);
            CurrentItems.Remove(CurrentItem);
            CurrentItem = CurrentItems.Count == 0 ? null : CurrentItems[Math.Min(index, CurrentItems.Count - 1)];
        }
    }

    /// <summary>Navigation vers un élément de la liste : le module charge l'entité et dit s'il y est parvenu.</summary>
    public partial class NavigationListeEventArgs<TEntity, TView> : EventArgs
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public NavigationListeEventArgs(TEntity entity, TView view) { Entity = entity; View = view; Sucess = true; }
        public TEntity Entity { get; private set; }
        public TView View { get; private set; }
        public bool Sucess { get; set; }
    }

    /// <summary>Demande au module si l'élément de la liste est celui qu'il montre.</summary>
    public partial class NavigationListeSelectionEventArgs<TEntity, TView> : EventArgs
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public NavigationListeSelectionEventArgs(TEntity entity, TView view) { Entity = entity; View = view; }
        public TEntity Entity { get; private set; }
        public TView View { get; private set; }
        public bool Selection { get; set; }
    }
}
