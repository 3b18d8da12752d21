// GC's own helper (GC.Common.UI), missing from the first commit, written from its callers (part 005's e-declaration error
// report, part 015's lists): a grid printed as it is shown, under a title, through the system's print dialog. No file shows
// what PrintGrid's two flags choose: chosen, whether the print dialog is shown first and whether the page is landscape.
using System;
using System.Printing;
using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    public class ImpressionExtendedDataGrid : IDisposable
    {
        public void PrintGrid(DataGrid grille, string titre, bool avecDialogue, bool paysage)
        {
            var dialogue = new PrintDialog();
            if (avecDialogue && dialogue.ShowDialog() != true)
            {
                return;
            }
            dialogue.PrintTicket.PageOrientation = paysage ? PageOrientation.Landscape : PageOrientation.Portrait;
            dialogue.PrintVisual(grille, titre);
        }

        public void Dispose()
        {
        }
    }
}
