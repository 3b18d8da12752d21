// Stand-in for the maker's framework (Lanlavik.Data.EntityKey.Create): the key of an entity is its
// type with the values of its [Key] properties; two keys are equal when all of these are.
using System;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    public partial class EntityKey
    {
        public Type EntityType { get; private set; }

        public object[] Values { get; private set; }

        public static EntityKey Create(object entity)
        {
            PropertyInfo[] keys = entity.GetType().GetProperties().Where(p => p.IsDefined(typeof(KeyAttribute), true)).ToArray();
            return new EntityKey { EntityType = entity.GetType(), Values = keys.Select(p => p.GetValue(entity, null)).ToArray() };
        }

        public override bool Equals(object obj)
        {
            EntityKey other = obj as EntityKey;
            return other != null && other.EntityType == EntityType && other.Values.SequenceEqual(Values);
        }

        public override int GetHashCode()
        {
            return Values.Aggregate(EntityType.GetHashCode(), (h, v) => h * 31 + (v == null ? 0 : v.GetHashCode()));
        }
    }
}
