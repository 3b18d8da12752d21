/*
 * Code-behind for a XAML-defined control derived from UIControl, adding no logic beyond building
 * its markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;


namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Interaction logic for ParamGenTiersZoneLibreControl.xaml
    /// </summary>
    public partial class ParamGenTiersZoneLibreControl : UIControl
    {
        public ParamGenTiersZoneLibreControl()
        {
            // Loads the XAML so its named elements exist before use.
            InitializeComponent();
        }


    }
}
