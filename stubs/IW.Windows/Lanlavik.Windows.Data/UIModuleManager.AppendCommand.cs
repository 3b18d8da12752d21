// Stands in for the maker's module command that adds a new element (Lanlavik.Windows.Data.UIModuleManager.AppendCommand),
// which a module's PreviewCommandExecuted handlers recognise and may cancel.
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIModuleManager
    {
        public static readonly RoutedUICommand AppendCommand = new RoutedUICommand("Ajouter", "Append", typeof(UIModuleManager));
    }
}
