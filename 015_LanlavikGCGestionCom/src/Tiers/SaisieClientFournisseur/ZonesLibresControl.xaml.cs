/*
 * WPF code-behind for a UIControl whose visual content comes entirely from its paired XAML.
 */
using System;
using System.Windows;
using System.Windows.Controls;

//Usings Lanlavik
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ZonesLibresControl : Lanlavik.Windows.UIControl
    {
        public ZonesLibresControl():base()
        {
            // Builds the XAML-defined elements; skipping it leaves the control empty.
            InitializeComponent();
        }

    }
}
