/*
 * Code-behind for a WPF control defined in XAML, whose only code is a constructor that loads that
 * markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Interaction logic for TaxesControl.xaml
    /// </summary>
    public partial class TaxesControl
    {
        public TaxesControl()
        {
            // Builds the XAML-declared elements, so named fields stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
