// Stands in for the maker's touch text-box behaviour (Lanlavik.Windows.Touch.Behavior.ExtendedTextBoxTouchBehavior): whether
// the on-screen keyboard shows when a text box of a touch screen takes the focus, as the till settings set it.
namespace Lanlavik.Windows.Touch.Behavior
{
    public static class ExtendedTextBoxTouchBehavior
    {
        public static bool DisplayKeyboard { get; set; }
    }
}
