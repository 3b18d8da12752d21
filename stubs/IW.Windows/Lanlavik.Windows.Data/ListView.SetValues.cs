// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.SetValues): the list's items replaced by
// views over the entities given (each removed item leaves its entity list as a deletion does, each added one joins it
// as AddRangeEntityWithoutMove adds), the added views marked new when asked, so that they are saved as new lines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public void SetValues<TEntity>(IEnumerable<TEntity> entities, bool nouveaux)
        {
            var entites = (entities ?? Enumerable.Empty<TEntity>()).ToList();
            while (Count > 0)
            {
                RemoveAt(Count - 1);
            }
            foreach (var entity in entites)
            {
                TView item = AddEntityItem != null ? AddEntityItem(entity) : Activator.CreateInstance<TView>();
                if (AddEntityItem == null) typeof(TView).GetProperty("Entity").SetValue(item, entity, null);
                if (nouveaux)
                {
                    var marquer = item == null ? null : item.GetType().GetMethod("MarkAsNew", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                    if (marquer != null) marquer.Invoke(item, null);
                }
                Add(item);
            }
        }
    }
}
