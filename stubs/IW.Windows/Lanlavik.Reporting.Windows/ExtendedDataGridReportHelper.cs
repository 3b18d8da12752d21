// Stand-in for the maker's grid report helper (Lanlavik.Reporting.Windows.ExtendedDataGridReportHelper): prints a data
// grid as it is shown, through the system print dialog. The maker's report options (title, settings, templates) that
// callers pass are not known here: given or not, the grid is printed as shown.
using System;
using System.Windows.Controls;

namespace Lanlavik.Reporting.Windows
{
    public static class ExtendedDataGridReportHelper
    {
        /// <summary>Prints the grid as shown; nothing is printed when the user cancels the print dialog.</summary>
        public static void Print(DataGrid grille, params object[] options)
        {
            if (grille == null)
            {
                throw new ArgumentNullException("grille");
            }
            PrintDialog dialogue = new PrintDialog();
            if (dialogue.ShowDialog() == true)
            {
                dialogue.PrintVisual(grille, string.Empty);
            }
        }
    }
}
