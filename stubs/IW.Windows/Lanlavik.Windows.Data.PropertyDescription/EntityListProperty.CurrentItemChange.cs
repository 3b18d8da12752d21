// Stands in for the maker's list description (Lanlavik.Windows.Data.PropertyDescription.EntityListProperty): the change
// of a list's current item (as its bound controls show it) heard by the description's CurrentItemChange handlers, and
// the list view built afresh over a new list of entities given to the view's entity (CreateViewFromEntity).
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<CurrentItemChangeEventArgs<TItemView>> CurrentItemChange;

        /// <summary>Hands the list's current-item changes to the CurrentItemChange handlers, the view as sender.</summary>
        internal void SuivreCourant(object view, ListView<TItemView> list)
        {
            if (CurrentItemChange == null) return;
            var collectionView = CollectionViewSource.GetDefaultView(list);
            var courant = collectionView.CurrentItem as TItemView;
            collectionView.CurrentChanged += (s, e) =>
            {
                var ancien = courant;
                courant = collectionView.CurrentItem as TItemView;
                var handler = CurrentItemChange;
                if (handler != null && !ReferenceEquals(ancien, courant)) handler(view, new CurrentItemChangeEventArgs<TItemView>(ancien, courant) { ListView = list });
            };
        }

        /// <summary>Gives the view's entity the list of entities and returns the list view built over it.</summary>
        public ListView<TItemView> CreateViewFromEntity(TView view, List<TItem> entities)
        {
            view.Entity.GetType().GetProperty(Name).SetValue(view.Entity, entities, null);
            view.ViewValues.Remove(Name);
            view.OnPropertyChanged(Name);
            return Read(view);
        }
    }
}
