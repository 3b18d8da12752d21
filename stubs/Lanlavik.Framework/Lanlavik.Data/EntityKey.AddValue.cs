// Stands in for the framework's Lanlavik.Data.EntityKey.AddValue: a key built member by member, from its entity's type
// (new EntityKey(type)) then the value of each key member in the order of the entity's [Key] properties.
using System.Linq;

namespace Lanlavik.Data
{
    public partial class EntityKey
    {
        /// <summary>Appends the value of the key member of this name (read back by the indexer).</summary>
        public void AddValue(string nomMembre, object valeur)
        {
            _values = _values.Concat(new[] { valeur }).ToArray();
        }
    }
}
