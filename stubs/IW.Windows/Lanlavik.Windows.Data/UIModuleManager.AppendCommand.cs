// Stands in for the maker's module command that adds a new element (Lanlavik.Windows.Data.UIModuleManager.AppendCommand),
// which a module's PreviewCommandExecuted handlers recognise and may cancel. The command is held in a class of its own, so
// that the module manager itself loads where WPF does not (the tests under Mono).
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIModuleManager
    {
        public static RoutedUICommand AppendCommand
        {
            get { return ModuleCommands.Append; }
        }

        private static class ModuleCommands
        {
            internal static readonly RoutedUICommand Append = new RoutedUICommand("Ajouter", "Append", typeof(UIModuleManager));
        }
    }
}
