// Stands in for the maker's module command that deletes the selected elements (Lanlavik.Windows.Data.UIModuleManager.DeleteCommand),
// which a module's PreviewCommandExecuted handlers recognise and may refuse (the third-party lists: one at a time). Held in a
// class of its own, as AppendCommand, so that the module manager loads where WPF does not.
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIModuleManager
    {
        public static RoutedUICommand DeleteCommand
        {
            get { return DeleteCommands.Delete; }
        }

        private static class DeleteCommands
        {
            internal static readonly RoutedUICommand Delete = new RoutedUICommand("Supprimer", "Delete", typeof(UIModuleManager));
        }
    }
}
