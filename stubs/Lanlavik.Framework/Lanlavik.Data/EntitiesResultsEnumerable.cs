// Stands in for the maker's per-entity results (Lanlavik.Data.EntitiesResults/EntityRef): they can be walked, each
// one giving the key of the entity it stands for (IdEntity), as MillesimeInteropService maps a service's results back.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class EntitiesResults : IEnumerable<EntityRef>
    {
        public IEnumerator<EntityRef> GetEnumerator()
        {
            return _results.Values.OfType<EntityRef>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class EntityRef
    {
        private readonly object _entity;

        public EntityRef()
        {
        }

        public EntityRef(object entity)
        {
            _entity = entity;
        }

        /// <summary>The key of the entity this result stands for.</summary>
        public EntityKey IdEntity
        {
            get { return _entity == null ? null : EntityKey.Create(_entity); }
        }
    }
}
