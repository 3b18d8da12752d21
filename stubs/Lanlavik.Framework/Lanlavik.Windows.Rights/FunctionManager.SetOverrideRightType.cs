// Stands in for the framework's right override of a screen element (Lanlavik.Windows.Rights.FunctionManager.SetOverrideRightType):
// the element follows the right given, whatever right its function holds: no right hides it (Collapsed), a read right
// leaves it shown but disabled, a write right shows and enables it. The element is a WPF object, handled through its
// IsEnabled and Visibility properties, so that this assembly stays free of WPF.
using System;
using System.Reflection;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
    public partial class FunctionManager
    {
        public static void SetOverrideRightType(object element, RightType rightType)
        {
            Requires.NotNull(element, "element");
            PropertyInfo active = element.GetType().GetProperty("IsEnabled", BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo visibilite = element.GetType().GetProperty("Visibility", BindingFlags.Public | BindingFlags.Instance);
            if (active == null || visibilite == null)
            {
                throw new ArgumentException(element.GetType().Name + " has no state to override.", "element");
            }
            active.SetValue(element, rightType == RightType.Allow || rightType == RightType.Activation, null);
            // System.Windows.Visibility: Visible 0, Collapsed 2
            visibilite.SetValue(element, Enum.ToObject(visibilite.PropertyType, rightType == RightType.None ? 2 : 0), null);
        }
    }
}
