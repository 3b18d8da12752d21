// Stands in for the maker's lookup of a view's instance descriptions (the static EntityInstanceProperty fields that a view's
// class and its bases declare), through which the stand-in raises their events (Initialized, Edit, PreviewEdit,
// PreviewDelete, PropertiesChanged, SetDefaultValues).
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal static class ViewInstanceDescriptions
    {
        /// <summary>The descriptions of kind T that the view's class and its bases declare, the class's own first.</summary>
        internal static IEnumerable<T> Of<T>(object view) where T : class
        {
            for (var type = view.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(T).IsAssignableFrom(field.FieldType)) continue;
                    var description = field.GetValue(null) as T;
                    if (description != null) yield return description;
                }
        }
    }
}
