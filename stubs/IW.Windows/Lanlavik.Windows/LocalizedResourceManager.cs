// Stands in for the maker's localized resources manager (Lanlavik.Windows.LocalizedResourceManager.UICulture): the
// culture of the user interface, which the screens pass to their views' validation.
using System.Globalization;

namespace Lanlavik.Windows
{
    public static partial class LocalizedResourceManager
    {
        public static CultureInfo UICulture { get { return CultureInfo.CurrentUICulture; } }
    }
}
