/*
 * Touch lookup control whose DataContext supplies an EmballageLookupModule; clicking the emballage
 * button runs the Ok command on this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IW.Windows.Controls;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class EmballageTPVLookupControl : UISmallLookupTouchControlBase
    {
        public EmballageTPVLookupControl()
        {
            InitializeComponent();
        }
        public EmballageLookupModule Module
        {
            // Yields null rather than throwing when DataContext is unset or another type.
            get { return this.DataContext as EmballageLookupModule; }
        }
        private void XButtonEmballage_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);
            // Stops the click from routing further up the element tree.
            e.Handled = true;
        }
    }
}
