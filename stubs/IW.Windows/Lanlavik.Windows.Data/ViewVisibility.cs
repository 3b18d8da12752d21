// Stands in for the maker's view helper BoolToVisibility (Lanlavik.Windows.Data): the visibility a view property gives its
// control from a shown/hidden flag. An extension, so that the view classes load where WPF is absent (tests under Mono).
using System.Windows;

namespace Lanlavik.Windows.Data
{
    public static partial class ViewVisibilityExtensions
    {
        /// <summary>Visible when the flag is set, collapsed (taking no room) otherwise.</summary>
        public static Visibility BoolToVisibility<TEntity>(this Internal.ViewBase<TEntity> view, bool visible) where TEntity : class
        {
            return visible ? Visibility.Visible : Visibility.Collapsed; // no file shows this value; chosen (Collapsed rather than Hidden)
        }
    }
}
