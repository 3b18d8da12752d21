/*
 * WPF code-behind for a UIControl subclass; the constructor loads its XAML layout and nothing else
 * is declared.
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
    /// Interaction logic for ParamDocItalieSocietesControl.xaml
    /// </summary>
    public partial class ParamDocItalieSocietesControl : UIControl
    {
        #region Constructeurs
        public ParamDocItalieSocietesControl()
        {
            // Parses the XAML and wires its named elements, so nothing may use them before this
            // line.
            InitializeComponent();
        }
        #endregion
    }
}
