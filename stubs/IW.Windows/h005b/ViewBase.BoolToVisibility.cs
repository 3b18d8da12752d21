// Stands in for the maker's ViewBase.BoolToVisibility (views and modules): a screen element's visibility from a condition.
using System.Windows;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public Visibility BoolToVisibility(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
