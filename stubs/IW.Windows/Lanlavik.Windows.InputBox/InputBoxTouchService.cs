// Stands in for the maker's touch input box (Lanlavik.Windows.InputBox.InputBoxTouchService): the till's input box.
// No touch keyboard is shown here: it asks as the plain input box does (InputBoxService), with the same forms.
namespace Lanlavik.Windows.InputBox
{
    public partial class InputBoxTouchService : InputBoxService
    {
    }
}
