/*
 * Code-behind for a UIControl whose only logic is the constructor, which builds the visual tree
 * declared in the matching XAML.
 */
using System;
using System.Windows;
using IWin = Lanlavik.Windows;
using System.Windows.Controls;
using iw = Lanlavik.Windows;
using Lanlavik.Windows.Entities;
using Lanlavik.Windows.Extensions;
using Lanlavik.Windows.Rules;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Logique d'interaction pour ParamBaseConnecteurControl.xaml
    /// </summary>
    public partial class ParamBaseConnecteurControl : Lanlavik.Windows.UIControl
    {

        public ParamBaseConnecteurControl()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
