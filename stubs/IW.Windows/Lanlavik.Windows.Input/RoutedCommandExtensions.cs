// Stands in for the maker's command call without arguments (UICommands.Cancel.Execute()): the command runs with no
// parameter on the element that has the keyboard focus.
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public static class RoutedCommandExtensions
    {
        public static void Execute(this RoutedCommand command)
        {
            command.Execute(null, Keyboard.FocusedElement);
        }
    }
}
