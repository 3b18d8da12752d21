using System.Windows.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        /// <summary>Recharge la liste quand on le force ou qu'elle est vide ; sinon la liste affichée est seulement rafraîchie.</summary>
        public void RafraichirListe(bool forcerChargementListe)
        {
            if (forcerChargementListe || CurrentItems.Count == 0)
                Charger();
            else
                CollectionViewSource.GetDefaultView(CurrentItems).Refresh();
        }
    }
}
