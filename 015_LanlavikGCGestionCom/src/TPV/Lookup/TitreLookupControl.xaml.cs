/*
 * Code-behind for a lookup whose data context is a TitreLookupModule: a button click runs the Ok
 * command, and after its first render the window is handed to TouchLookupHelper with 20.
 */
using System;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using System.Windows;
using Lanlavik.GC.GestionCom.Tiers.Lookup;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class TitreLookupControl
    {
        public TitreLookupControl()
        {
            this.InitializeComponent();
        }

        public TitreLookupModule Module
        {
            get { return DataContext as TitreLookupModule; }
        }

        #region WinOnContentRendered
        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;

            // A sender that is not a Window is ignored, and the handler stays subscribed.
            if (win != null)
            {
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);

                win.ContentRendered -= Win_ContentRendered;
            }
        }
        #endregion WinOnContentRendered

        #region XButtonItem
        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);

            // Handled keeps the click from bubbling further.
            e.Handled = true;
        }
        #endregion XButtonItem
    }
}
