// Stand-in for the maker's list description (Lanlavik.Windows.Data.PropertyDescription.ListItemsProperty.GetModifiedItems):
// the entities of a list module's items that were edited or added.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ListItemsProperty<TView>
    {
        /// <summary>The entities of the items whose edit changed them (edited or added).</summary>
        public IList<TEntity> GetModifiedItems<TEntity>(IEnumerable<EntityViewBase<TEntity>> items) where TEntity : class
        {
            return items.Where(v => v.IsModified).Select(v => v.Entity).ToList();
        }
    }
}
