/*
 * Touch lookup control that exposes its data context as the lookup module and turns a button click
 * into the Ok command, run with this control as target.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Логика взаимодействия для SiteCaisseTPVLookupControl.xaml
    /// </summary>
    public partial class SiteCaisseTPVLookupControl : UISmallLookupTouchControlBase
    {
        public SiteCaisseTPVLookupControl()
        {
            InitializeComponent();
        }

        public SiteTPVReseauLookupModule Module
        {
            // Gives null when DataContext is unset or of another type, since as does not throw.
            get { return this.DataContext as SiteTPVReseauLookupModule; }
        }       

        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            UICommands.Ok.Execute(null, this);
            // Marking the event handled stops Click from bubbling on to parent elements.
            e.Handled = true;
        }
    }
}
