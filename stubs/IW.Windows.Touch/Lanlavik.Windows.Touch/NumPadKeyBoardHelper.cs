// Stands in for the touch assembly's on-screen keypad helper (Lanlavik.Windows.Touch.NumPadKeyBoardHelper, VirtualKeyCode):
// the keypad's keys sent to the element that has the keyboard focus: Tab moves the focus to the next element,
// the other keys are raised as a key press on the focused element.
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    /// <summary>The keys the keypad sends (their Windows virtual-key codes).</summary>
    public enum VirtualKeyCode
    {
        BACK = 0x08,
        TAB = 0x09,
        RETURN = 0x0D,
    }

    public static class NumPadKeyBoardHelper
    {
        /// <summary>Sends the key to the focused element.</summary>
        public static void WriteKey(VirtualKeyCode key)
        {
            var focus = Keyboard.FocusedElement as UIElement;
            if (focus == null) return;
            switch (key)
            {
                case VirtualKeyCode.TAB:
                    focus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    break;
                default:
                    var source = PresentationSource.FromVisual(focus);
                    if (source == null) return;
                    var wpfKey = KeyInterop.KeyFromVirtualKey((int)key);
                    focus.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, wpfKey) { RoutedEvent = Keyboard.KeyDownEvent });
                    break;
            }
        }
    }
}
