// Stands in for the maker's message-box service (Lanlavik.Windows.DialogBoxService.ShowMessage): the message given as
// a resource name (or a text), shown with the buttons asked for through the message boxes of DialogBox; the user's
// answer is given back.
using System.Windows;

namespace Lanlavik.Windows
{
    public static partial class DialogBoxService
    {
        public static MessageBoxResult ShowMessage(string message, MessageBoxButton button, params object[] args)
        {
            return DialogBox.ShowMessage(message, button, args);
        }
    }
}
