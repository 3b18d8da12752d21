// Stands in for the maker's view helper BoolToVisibility (Lanlavik.Windows.Data.Internal.ViewBase): the visibility a view
// property gives its control from a shown/hidden flag.
using System.Windows;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Visible when the flag is set, collapsed (taking no room) otherwise.</summary>
        public Visibility BoolToVisibility(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed; // no file shows this value; chosen (Collapsed rather than Hidden)
        }
    }
}
