// GC's own helper (GC.Common.UI), missing from the first commit, written from its callers (part 015's saleable-stock
// transfer and third-party work lists, which name it under Lanlavik.Windows.Data): a grid's rows exported to a new Excel
// sheet, as OfficeHelper does for the elements the grid shows.
using System.Windows.Controls;
using Lanlavik.GC.Common;

namespace Lanlavik.Windows.Data
{
    public static class GCOfficeHelper
    {
        public static void ExporterVersExcel(DataGrid grille)
        {
            OfficeHelper.PasteInExcelExecute(grille, grille, grille == null ? null : grille.ItemsSource);
        }
    }
}
