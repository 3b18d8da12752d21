/*
 * WPF code-behind pairing a XAML layout with a UIControl subclass; the only code here is the
 * constructor that loads it.
 */
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;
using GC.GestionCom.Client;
using System;
using GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Interaction logic for ParamDocItalieReglementsControl.xaml
    /// </summary>
    public partial class ParamDocItalieReglementsControl : UIControl
    {
        #region Constructeurs

        public ParamDocItalieReglementsControl()
        {
            // Builds the visual tree from the XAML half of this partial class; removing it leaves
            // the control blank.
            InitializeComponent();
        }
        #endregion
    }
}
