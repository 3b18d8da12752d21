// Stands in for the maker's list description (Lanlavik.Windows.Data.PropertyDescription.EntityListProperty.GetModifiedItems):
// the entities of a view's list whose item views were edited or added.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        /// <summary>The entities of the list's items whose edit changed them (edited or added).</summary>
        public IList<TItem> GetModifiedItems(IEnumerable<TItemView> items)
        {
            return items.Where(v => v != null && v.IsModified).Select(v => v.Entity).ToList();
        }
    }
}
