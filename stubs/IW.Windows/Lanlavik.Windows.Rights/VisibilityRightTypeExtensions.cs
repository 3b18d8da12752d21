// Stands in for the maker's RightTypeHelper extensions on WPF visibilities (Lanlavik.Windows.Rights): the right of a screen
// element from a System.Windows.Visibility or a view's visibility condition (ViewBase.BoolToVisibility), as
// RightTypeHelper.VisibilityToRightType gives it for a bool.
using System.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Rights
{
    public static class VisibilityRightTypeExtensions
    {
        public static RightType VisibilityToRightType(this Visibility visibilite)
        {
            return RightTypeHelper.VisibilityToRightType(visibilite == Visibility.Visible);
        }

        public static RightType VisibilityToRightType(this VisibiliteCondition condition)
        {
            return VisibilityToRightType((Visibility)condition);
        }
    }
}
