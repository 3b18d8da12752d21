// Stands in for the maker's theme helper (Lanlavik.Windows.Themes.ThemeHelper): a resource of the running application's theme, by key.
using System.Windows;

namespace Lanlavik.Windows.Themes
{
    public static partial class ThemeHelper
    {
        /// <summary>The application's resource of that key; null when there is no application or no such resource.</summary>
        public static object FindResource(object key)
        {
            return System.Windows.Application.Current == null ? null : System.Windows.Application.Current.TryFindResource(key);
        }
    }
}
