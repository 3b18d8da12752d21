/*
 * Code-behind for a lookup whose data context is a FamTiersLookupModule: clicking the button runs
 * the Ok command, and the window raising ContentRendered is passed once to TouchLookupHelper.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Tiers.Lookup;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class FamilleTiersLookup
    {
        public FamilleTiersLookup()
        {
            this.InitializeComponent();
        }

        public FamTiersLookupModule Module
        {
            // Returns null whenever DataContext is not a FamTiersLookupModule.
            get { return DataContext as FamTiersLookupModule; }
        }

        #region WinOnContentRendered
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;

            if (win != null)
            {
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);

                // Unsubscribing makes the helper run once per window rather than on every later
                // render.
                win.ContentRendered -= Win_ContentRendered;
            }
        }
        #endregion WinOnContentRendered

        #region XButtonItem
        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);

            // Marks the click handled so it stops bubbling to parent elements.
            e.Handled = true;
        }
        #endregion XButtonItem
    }
}
