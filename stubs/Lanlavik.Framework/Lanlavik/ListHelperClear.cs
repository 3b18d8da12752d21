// Stands in for more of the maker's list helpers (Lanlavik.ListHelper.Clear): empties a list, or the Items list of a
// container that carries one (a serialisable wrapper of a list), and leaves a null alone.
using System.Collections;

namespace Lanlavik
{
    public static partial class ListHelper
    {
        public static void Clear(object listeOuConteneur)
        {
            if (listeOuConteneur == null) return;
            var liste = listeOuConteneur as IList;
            if (liste == null)
            {
                var items = listeOuConteneur.GetType().GetProperty("Items");
                liste = items == null ? null : items.GetValue(listeOuConteneur, null) as IList;
            }
            if (liste != null) liste.Clear();
        }
    }
}
