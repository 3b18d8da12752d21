// Stands in for the maker's entity property definition of the older generation (an entity's static
// XxxProperty, which that generation's view registrations name): the entity type and the member it defines.
using System;

namespace Lanlavik.Data
{
    public sealed class EntityPropertyDefinition
    {
        public EntityPropertyDefinition(Type entityType, string name)
        {
            if (entityType.GetProperty(name) == null) throw new ArgumentException("The entity " + entityType.FullName + " has no member " + name + ".", "name");
            EntityType = entityType;
            Name = name;
        }

        public Type EntityType { get; private set; }
        public string Name { get; private set; }
    }
}
