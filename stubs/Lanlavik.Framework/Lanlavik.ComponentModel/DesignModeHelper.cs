// Stands in for the maker's design-mode flag (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode): whether the screens
// are being built in a designer, as a form records it before it builds its XAML.
namespace Lanlavik.ComponentModel
{
    public static class DesignModeHelper
    {
        public static bool IsInDesignMode { get; set; }
    }
}
