// Stands in for the maker's focus helper (Lanlavik.Windows.UIFocusManager.SetFocus): gives the keyboard focus to a
// screen element.
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows
{
    public static class UIFocusManager
    {
        public static void SetFocus(IInputElement element)
        {
            Keyboard.Focus(element);
        }
    }
}
