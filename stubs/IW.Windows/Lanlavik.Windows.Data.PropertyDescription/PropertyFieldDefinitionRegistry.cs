// Stands in for the maker's registration of a view's described properties in the older view generation
// (EntityValueProperty.Register, ViewValueProperty.Register, EntityReferenceProperty.Register,
// EntityListProperty.Register, EntityViewInstance.Register into a PropertyFieldDefinitionRegistry): each call
// builds the descriptor that the view's static field declares (its type is read from that field) and records it
// in the registry under the view type and the field's name.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public sealed class PropertyFieldDefinitionRegistry
    {
        private readonly Dictionary<Type, Dictionary<string, object>> _definitions = new Dictionary<Type, Dictionary<string, object>>();

        /// <summary>The descriptor registered for the view type under the field's name, or null.</summary>
        public object Find(Type viewType, string fieldName)
        {
            lock (_definitions)
            {
                Dictionary<string, object> ofView;
                object definition;
                return _definitions.TryGetValue(viewType, out ofView) && ofView.TryGetValue(fieldName, out definition) ? definition : null;
            }
        }

        internal object Add(Type viewType, string fieldName, object definition)
        {
            lock (_definitions)
            {
                Dictionary<string, object> ofView;
                if (!_definitions.TryGetValue(viewType, out ofView)) _definitions[viewType] = ofView = new Dictionary<string, object>();
                ofView[fieldName] = definition;
            }
            return definition;
        }

        /// <summary>The view whose static fields are being initialized: the type of the nearest static constructor on the stack.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type RegisteringView()
        {
            foreach (var frame in new StackTrace(1, false).GetFrames() ?? new StackFrame[0])
            {
                var method = frame.GetMethod();
                if (method is ConstructorInfo && method.IsStatic && typeof(DataObject).IsAssignableFrom(method.DeclaringType)) return method.DeclaringType;
            }
            throw new InvalidOperationException("A view property is registered outside of its view's static initialization.");
        }

        /// <summary>Builds the descriptor of the type that the view's field declares, for the member named.</summary>
        internal object Build(Type viewType, string fieldName, string memberName, Action<object> setUp = null)
        {
            var field = viewType.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field == null) throw new InvalidOperationException("The view " + viewType.FullName + " declares no field " + fieldName + ".");
            var definition = field.FieldType.GetConstructor(new[] { typeof(string) }) != null
                ? Activator.CreateInstance(field.FieldType, memberName)
                : Activator.CreateInstance(field.FieldType);
            if (setUp != null) setUp(definition);
            return Add(viewType, fieldName, definition);
        }

        internal static string MemberName(string fieldName)
        {
            return fieldName.EndsWith("Property", StringComparison.Ordinal) ? fieldName.Substring(0, fieldName.Length - "Property".Length) : fieldName;
        }
    }

    public static class EntityValueProperty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Register(EntityPropertyDefinition entityProperty, PropertyFieldDefinitionRegistry registry, string fieldName)
        {
            return registry.Build(PropertyFieldDefinitionRegistry.RegisteringView(), fieldName, entityProperty.Name);
        }
    }

    public static class EntityReferenceProperty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Register(EntityPropertyDefinition entityProperty, PropertyFieldDefinitionRegistry registry, string fieldName, Func<DataObject, object> viewOf, Type referenceViewType)
        {
            return registry.Build(PropertyFieldDefinitionRegistry.RegisteringView(), fieldName, entityProperty.Name);
        }
    }

    public static class EntityListProperty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Register(EntityPropertyDefinition entityProperty, PropertyFieldDefinitionRegistry registry, string fieldName, Func<DataObject, object> viewOf, Type[] itemViewTypes)
        {
            return registry.Build(PropertyFieldDefinitionRegistry.RegisteringView(), fieldName, entityProperty.Name);
        }
    }

    public static class EntityViewInstance
    {
        public static object Register(Type viewType, PropertyFieldDefinitionRegistry registry, string fieldName, Type[] entityTypes)
        {
            return registry.Build(viewType, fieldName, fieldName);
        }
    }

    public static class ViewValueProperty
    {
        /// <summary>Registers a value kept on the view; the metadata's callbacks run after each change.</summary>
        public static object Register(string resource, PropertyFieldDefinitionRegistry registry, Type viewType, string name, ViewPropertyMetadata metadata = null)
        {
            return registry.Build(viewType, name + "Property", name, definition =>
            {
                if (metadata != null) ((PropertyBase)definition).Notifications.AddRange(metadata.Notifications);
            });
        }
    }

    public abstract partial class PropertyBase
    {
        /// <summary>Callbacks run on the view after each change of the value (the older generation's Notify).</summary>
        internal readonly List<Action<DataObject>> Notifications = new List<Action<DataObject>>();

        internal void Notify(object view)
        {
            var self = view as DataObject;
            if (self == null) return;
            foreach (var notification in Notifications) notification(self);
        }
    }
}
