// Stands in for the maker's RightTypeHelper (Lanlavik.Windows.Rights): the right of a screen element from its WPF visibility.
// This library loads without WPF, so the System.Windows.Visibility value comes in as an Enum.
using System;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
    public static partial class RightTypeHelper
    {
        /// <summary>Allow (shown) for Visibility.Visible, None (hidden) for Hidden and Collapsed.</summary>
        public static RightType VisibilityToRightType(Enum visibilite)
        {
            return VisibilityToRightType(visibilite != null && string.Equals(visibilite.ToString(), "Visible", StringComparison.Ordinal));
        }
    }
}
