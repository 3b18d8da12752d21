/*
 * Code-behind for a lookup whose data context is a GratuiteLookupModule; its button click runs the
 * Ok command with this control as the target.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Tiers.Lookup;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class GratuiteLookupControl
    {
        public GratuiteLookupControl()
        {
            this.InitializeComponent();
        }

        public GratuiteLookupModule Module
        {
            get { return DataContext as GratuiteLookupModule; }
        }

        #region XButtonItem
        private void XButtonGratuite_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);

            // Handled stops the click from bubbling to parent elements once the command has run.
            e.Handled = true;
        }
        #endregion XButtonItem
    }
}
