// Stands in for the maker's visual-tree helper (Lanlavik.Windows.Media.ExtendedVisualTreeHelper): finds an element in a visual tree.
using System;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Media
{
    public static partial class ExtendedVisualTreeHelper
    {
        /// <summary>The first descendant of the element (depth first) that is of the type, or null.</summary>
        public static DependencyObject GetChildByType(Type type, DependencyObject element)
        {
            if (element == null) return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var enfant = VisualTreeHelper.GetChild(element, i);
                if (type.IsInstanceOfType(enfant)) return enfant;
                var trouve = GetChildByType(type, enfant);
                if (trouve != null) return trouve;
            }
            return null;
        }
    }
}
