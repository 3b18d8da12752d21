// Stands in for the maker's controls (Lanlavik.Windows.Controls.ButtonKinds): which button a text box shows beside
// its text (none, or the check button that runs a verification of the value, as the carrier's excise number does).
namespace Lanlavik.Windows.Controls
{
    public enum ButtonKinds
    {
        None,
        VerifButton,
    }
}
