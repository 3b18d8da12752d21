/*
 * Code-behind for a lookup whose data context is a PaysLookupModule: clicking the item button runs
 * the Ok command, and the window raising ContentRendered is passed once to TouchLookupHelper.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common.Lookup;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class PaysLookupControl
    {
        public PaysLookupControl()
        {
            this.InitializeComponent();
        }

        public PaysLookupModule Module
        {
            // Returns null whenever DataContext is not a PaysLookupModule, so callers must check
            // it.
            get { return DataContext as PaysLookupModule; }
        }

        #region WinOnContentRendered
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;

            if (win != null)
            {
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);

                // Detaching here means the helper runs only on the first render of that window.
                win.ContentRendered -= Win_ContentRendered;
            }
        }
        #endregion WinOnContentRendered

        #region XButtonItem
        private void ExtendedButtonItem_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);

            e.Handled = true;
        }
        #endregion XButtonItem
    }
}
