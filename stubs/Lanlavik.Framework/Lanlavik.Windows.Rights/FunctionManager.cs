// Stands in for the framework's visibility override of a screen element (Lanlavik.Windows.Rights.FunctionManager.SetOverrideVisibility):
// the element shows with the visibility given, whatever right its function holds (no stand-in applies rights to elements).
// The element and the visibility are WPF objects: they are handled through the element's Visibility property, so that this
// assembly stays free of WPF.
using System;
using System.Reflection;

namespace Lanlavik.Windows.Rights
{
    public partial class FunctionManager
    {
        public static void SetOverrideVisibility(object element, object visibility)
        {
            Requires.NotNull(element, "element");
            PropertyInfo propriete = element.GetType().GetProperty("Visibility", BindingFlags.Public | BindingFlags.Instance);
            if (propriete == null || !propriete.CanWrite)
            {
                throw new ArgumentException(element.GetType().Name + " has no visibility to override.", "element");
            }
            propriete.SetValue(element, visibility, null);
        }
    }
}
