// Stands in for the framework's Lanlavik.Data.EntityKey indexer: the value of a key member by its name, for the keys that
// EntityKey.Create makes (the entity's type, then the values of its [Key] properties in their order).
using System;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class EntityKey
    {
        public object this[string nomMembre]
        {
            get
            {
                Type type = (Type)_values[0];
                var noms = type.GetProperties().Where(p => p.IsDefined(typeof(KeyAttribute), true)).Select(p => p.Name).ToList();
                return _values[1 + noms.IndexOf(nomMembre)];
            }
        }
    }
}
