// Stand-in for the maker's framework (Lanlavik.Data.EntityKey.Create): the key of an entity is its
// type with the values of its [Key] properties; two keys are equal when all of these are.
using System;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    public partial class EntityKey
    {
        public static EntityKey Create(object entity)
        {
            PropertyInfo[] keys = entity.GetType().GetProperties().Where(p => p.IsDefined(typeof(KeyAttribute), true)).ToArray();
            return new EntityKey(new object[] { entity.GetType() }.Concat(keys.Select(p => p.GetValue(entity, null))).ToArray());
        }
    }
}
