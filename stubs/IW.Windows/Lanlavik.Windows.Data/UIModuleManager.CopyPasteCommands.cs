// Stands in for the maker's module commands that copy the current lines and paste lines copied from Excel
// (Lanlavik.Windows.Data.UIModuleManager.CopyCommand / PasteInExcelCommand), which a module's PreviewCommandExecuted handlers
// recognise (the shipment entry's packing lines). Held in a class of their own, as AppendCommand, so that the module manager
// loads where WPF does not.
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIModuleManager
    {
        public static RoutedUICommand CopyCommand
        {
            get { return CopyPasteCommands.Copy; }
        }

        public static RoutedUICommand PasteInExcelCommand
        {
            get { return CopyPasteCommands.PasteInExcel; }
        }

        private static class CopyPasteCommands
        {
            internal static readonly RoutedUICommand Copy = new RoutedUICommand("Copier", "Copy", typeof(UIModuleManager));
            internal static readonly RoutedUICommand PasteInExcel = new RoutedUICommand("Coller depuis Excel", "PasteInExcel", typeof(UIModuleManager));
        }
    }
}
