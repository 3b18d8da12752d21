/*
 * Code-behind for a WPF user control deriving from UIControl; the class adds no logic of its own,
 * so what it shows comes from the paired XAML markup and any behaviour from the base class.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Common.Lib;
using Lanlavik.Contracts.Interfaces;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities.Qualifications;
using Lanlavik.GC.GestionCom.Qualifications;
using Lanlavik.GC.GestionCom.UIEntities.Qualifications;
using Lanlavik.UIContracts.Client;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.IWLogLibrary.Assertion;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    ///   Logique d'interaction pour InformationsGRCControl.xaml
    /// </summary>
    public partial class InformationsGRCControl : UIControl
    {
        #region Constructor
        public InformationsGRCControl()
        {
            // InitializeComponent is generated from the XAML and loads it into this instance;
            // named elements stay null until it runs.
            InitializeComponent();
        }
        #endregion
    }
}
