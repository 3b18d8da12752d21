// Stands in for the maker's ViewBase.BoolToVisibility (views and modules): a screen element's visibility from a condition.
// The answer converts to System.Windows.Visibility where it is used, so that ViewBase itself names no WPF type (Mono loads it).
using System.Windows;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public VisibiliteCondition BoolToVisibility(bool visible)
        {
            return new VisibiliteCondition(visible);
        }
    }

    public struct VisibiliteCondition
    {
        private readonly bool _visible;

        public VisibiliteCondition(bool visible)
        {
            _visible = visible;
        }

        public static implicit operator Visibility(VisibiliteCondition condition)
        {
            return condition._visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
