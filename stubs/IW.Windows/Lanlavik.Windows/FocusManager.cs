// Stands in for the maker's focus scope attached properties (Lanlavik.Windows.FocusManager, XAML namespace
// http://schemas.lanlavik.com/windows/2009/xaml): IsFocusScope and FocusedElement, handed on to WPF's own FocusManager.
using System.Windows;

namespace Lanlavik.Windows
{
    public static class FocusManager
    {
        public static bool GetIsFocusScope(DependencyObject d)
        {
            return System.Windows.Input.FocusManager.GetIsFocusScope(d);
        }

        public static void SetIsFocusScope(DependencyObject d, bool value)
        {
            System.Windows.Input.FocusManager.SetIsFocusScope(d, value);
        }

        public static IInputElement GetFocusedElement(DependencyObject d)
        {
            return System.Windows.Input.FocusManager.GetFocusedElement(d);
        }

        public static void SetFocusedElement(DependencyObject d, IInputElement value)
        {
            System.Windows.Input.FocusManager.SetFocusedElement(d, value);
        }
    }
}
