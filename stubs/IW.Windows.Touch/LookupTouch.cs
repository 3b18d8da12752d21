// Stands in for the touch assembly's lookup settings (Lanlavik.Windows.Touch.LookupTouch): an attached flag that shows a lookup
// without its window chrome (transparent), as the till's small lookups are shown.
using System.Windows;

namespace Lanlavik.Windows.Touch
{
    public static class LookupTouch
    {
        public static readonly DependencyProperty TransparentLookupProperty =
            DependencyProperty.RegisterAttached("TransparentLookup", typeof(bool), typeof(LookupTouch), new PropertyMetadata(false));

        public static bool GetTransparentLookup(DependencyObject element) { return (bool)element.GetValue(TransparentLookupProperty); }

        public static void SetTransparentLookup(DependencyObject element, bool value) { element.SetValue(TransparentLookupProperty, value); }
    }
}
