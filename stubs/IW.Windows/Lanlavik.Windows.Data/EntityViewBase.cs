// Stands in for more of the maker's view over one entity (Lanlavik.Windows.Data.EntityViewBase): the plain view built with
// new (part 005's Ciel label lookup adds one for a label just entered) holds a new entity when the entity type has a
// parameterless constructor; a derived view is given its entity.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public EntityViewBase()
        {
            if (GetType() == typeof(EntityViewBase<TEntity>) && !typeof(TEntity).IsAbstract && typeof(TEntity).GetConstructor(Type.EmptyTypes) != null)
            {
                _entity = Activator.CreateInstance<TEntity>();
            }
        }
    }
}
