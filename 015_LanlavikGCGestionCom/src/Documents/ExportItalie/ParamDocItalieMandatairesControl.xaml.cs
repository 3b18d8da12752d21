/*
 * WPF code-behind for a UIControl subclass that declares nothing but a constructor loading its
 * XAML layout.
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
    /// Interaction logic for ParamDocItalieMandatairesControl.xaml
    /// </summary>
    public partial class ParamDocItalieMandatairesControl : UIControl
    {
        #region Constructeurs

        public ParamDocItalieMandatairesControl()
        {
            // Must run first in the constructor, since any later code that touches named XAML
            // elements would find them null.
            InitializeComponent();
        }
        #endregion
    }
}
