// Stands in for the maker's handler-description attributes (Lanlavik.Windows.Data.PropertyDescription:
// EntityInstanceViewSetDefaultValuesAttribute, ValuePropertyChangedAttribute, EntityListViewPropertyChangedAttribute,
// EventHandlerAttribute): they mark a view or module method as the handler of a view's instance, value property,
// list-view property or module event. The screens that carry them also attach those handlers themselves in their
// constructors, so the marks name the link and attach nothing a second time.
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>Marks the SetDefaultValues handler of a view's entity instance.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EntityInstanceViewSetDefaultValuesAttribute : Attribute
    {
        public EntityInstanceViewSetDefaultValuesAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; private set; }
    }

    /// <summary>Marks the Changed handler of an entity's value property, as seen from a view.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ValuePropertyChangedAttribute : Attribute
    {
        public ValuePropertyChangedAttribute(Type entityType, Type viewType, string propertyName)
        {
            EntityType = entityType;
            ViewType = viewType;
            PropertyName = propertyName;
        }

        public Type EntityType { get; private set; }
        public Type ViewType { get; private set; }
        public string PropertyName { get; private set; }
    }

    /// <summary>Marks the Changed handler of a list view's property (ListViewPropertyList) on the items of an entity type.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EntityListViewPropertyChangedAttribute : Attribute
    {
        public EntityListViewPropertyChangedAttribute(Type entityType, string propertyName)
        {
            EntityType = entityType;
            PropertyName = propertyName;
        }

        public Type EntityType { get; private set; }
        public string PropertyName { get; private set; }
    }

    /// <summary>Marks the handler of a module's event (NonemUICustomEvents).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventHandlerAttribute : Attribute
    {
        public EventHandlerAttribute(Type moduleType, string eventName)
        {
            ModuleType = moduleType;
            EventName = eventName;
        }

        public Type ModuleType { get; private set; }
        public string EventName { get; private set; }
    }

    /// <summary>The names of the properties that every list view's items carry.</summary>
    public static class ListViewPropertyList
    {
        public const string IsSelected = "IsSelected";
    }

    /// <summary>The names of the events a module's lookups raise.</summary>
    public static class NonemUICustomEvents
    {
        public const string Initialize = "Initialize";
    }
}
