// Stands in for the maker's entity view (Lanlavik.Windows.Data.EntityViewBase<TEntity>.VisualisationId): the id of the
// entity a view shows (its Guid Id), by which a list's rows are matched to the entities a service names.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public Guid VisualisationId
        {
            get
            {
                if (Entity == null) return Guid.Empty;
                var id = Entity.GetType().GetProperty("Id");
                var valeur = id == null ? null : id.GetValue(Entity, null);
                return valeur is Guid ? (Guid)valeur : Guid.Empty;
            }
        }
    }
}
