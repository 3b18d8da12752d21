// Stands in for the maker's printer dialog (Lanlavik.Reporting.Windows.PrinterSettingsDialog): the user chooses the printer
// a list is printed on; the settings take the chosen print queue and the dialog tells whether the user confirmed.
using System.Windows.Controls;
using Lanlavik.Reporting.Rendering;

namespace Lanlavik.Reporting.Windows
{
    public static class PrinterSettingsDialog
    {
        public static bool ShowDialog(PrinterSettings printerSettings)
        {
            PrintDialog dialogue = new PrintDialog();
            if (dialogue.ShowDialog() != true)
            {
                return false;
            }
            if (printerSettings != null && dialogue.PrintQueue != null)
            {
                printerSettings.PrintQueue = dialogue.PrintQueue.FullName;
            }
            return true;
        }
    }
}
