/*
 * Code-behind for a XAML-defined control that derives from UIControl and adds no behaviour beyond
 * loading its markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.UIEntities.Lookups;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.UIEntities.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Interaction logic for InformationsEDIControl.xaml
    /// </summary>
    public partial class InformationsEDIControl : UIControl
    {
        public InformationsEDIControl() : base()
        {
            // InitializeComponent loads the paired XAML and wires its named elements; skipping it
            // leaves the control empty and those fields null.
            InitializeComponent();
        }
    }
}
