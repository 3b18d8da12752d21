/*
 * Code-behind for a XAML-defined UIControl whose constructor does nothing beyond loading its
 * markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common.Entities;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Prototype.CFGIP;
using Lanlavik.Windows.Prototype.CFGIP.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Interaction logic for InformationsAccisesControl.xaml
    /// </summary>
    public partial class InformationsAccisesControl : Lanlavik.Windows.UIControl
    {
        public InformationsAccisesControl()
        {
            // InitializeComponent builds the elements declared in the paired XAML, so named
            // elements are only usable after this call.
            InitializeComponent();
        }
    }
}
