// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.GetView): the item view of the entity whose
// key (its Id) is given, as a module finds the line a result's violation names; null when no item holds it.
using System.Linq;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public TView GetView(object idEntity)
        {
            return this.FirstOrDefault(item =>
            {
                var entity = item == null ? null : item.GetType().GetProperty("Entity")?.GetValue(item, null);
                var id = entity == null ? null : entity.GetType().GetProperty("Id")?.GetValue(entity, null);
                return id != null && Equals(id, idEntity);
            });
        }
    }
}
