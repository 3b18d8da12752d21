// Stands in for the framework's right override read back from a screen element (Lanlavik.Windows.Rights.FunctionManager.GetOverrideRightType):
// the right the element follows, as SetOverrideRightType leaves it: hidden (Collapsed) is no right, shown but disabled a
// read right, shown and enabled a write right. The element is a WPF object, read through its IsEnabled and Visibility
// properties, so that this assembly stays free of WPF; no element, no right.
using System;
using System.Reflection;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
    public partial class FunctionManager
    {
        public static RightType GetOverrideRightType(object element)
        {
            if (element == null) return RightType.None;
            PropertyInfo active = element.GetType().GetProperty("IsEnabled", BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo visibilite = element.GetType().GetProperty("Visibility", BindingFlags.Public | BindingFlags.Instance);
            if (active == null || visibilite == null)
            {
                throw new ArgumentException(element.GetType().Name + " has no state to read.", "element");
            }
            // System.Windows.Visibility: Visible 0, Hidden 1, Collapsed 2
            if (Convert.ToInt32(visibilite.GetValue(element, null)) != 0) return RightType.None;
            return (bool)active.GetValue(element, null) ? RightType.Allow : RightType.Read;
        }
    }
}
