namespace Lanlavik.GC.Common
{
    // Written from its caller (part 015's carriers' list, which adds a carrier that its filter left out once it has read it by
    // its id, so that the record can stand on it): the entity is added to the list's views and, when asked, becomes current.
    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        /// <summary>Ajoute l'entité à la liste ; si <paramref name="devenirCourant"/>, elle devient l'élément courant.</summary>
        protected TView AjouterElementDansListe(TEntity entite, bool devenirCourant)
        {
            var view = Lanlavik.Windows.Lookups.Internal.EntityViewFactory.Create<TView, TEntity>(entite, this);
            CurrentItems.Add(view);
            if (devenirCourant)
            {
                CurrentItems.MoveCurrentTo(view);
                CurrentItem = view;
            }
            return view;
        }
    }
}
