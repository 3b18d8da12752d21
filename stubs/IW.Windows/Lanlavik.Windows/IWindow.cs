// Stands in for the framework's window contract (Lanlavik.Windows.IWindow), which a tier tab's code-behind names in a
// using alias only; no member of it is called.
namespace Lanlavik.Windows
{
    public interface IWindow
    {
    }
}
