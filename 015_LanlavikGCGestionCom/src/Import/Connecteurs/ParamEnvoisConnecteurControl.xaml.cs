/*
 * Code-behind for a second UIControl whose constructor only loads its XAML-declared layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Logique d'interaction pour ParamEnvoisConnecteurControl.xaml
    /// </summary>
    public partial class ParamEnvoisConnecteurControl : Lanlavik.Windows.UIControl
    {

        public ParamEnvoisConnecteurControl()
        {
            // Must run before any code touches named XAML elements.
            InitializeComponent();
        }
    }
}
