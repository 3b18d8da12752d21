// Stands in for the maker's way a lookup's screen is shown (Lanlavik.Windows.Lookups.LookupUIMode): Modal, in a dialog
// window that must be closed (chosen or cancelled) before its owner is used again.
namespace Lanlavik.Windows.Lookups
{
    public enum LookupUIMode
    {
        Modal,
    }
}
