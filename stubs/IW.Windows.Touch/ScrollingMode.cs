// Stands in for the touch assembly's scrolling mode (Lanlavik.Windows.Touch.ScrollingMode): how far the touch scroll buttons move a list.
namespace Lanlavik.Windows.Touch
{
    public enum ScrollingMode
    {
        Line,
        Page,
    }
}
