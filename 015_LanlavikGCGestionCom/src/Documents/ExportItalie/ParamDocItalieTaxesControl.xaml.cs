/*
 * WPF code-behind whose single constructor loads the paired XAML into this UIControl subclass.
 */
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;
using GC.GestionCom.Client;
using System;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Interaction logic for ParamDocItalieTaxesControl.xaml
    /// </summary>
    public partial class ParamDocItalieTaxesControl : UIControl
    {
        #region Constructeurs

        public ParamDocItalieTaxesControl()
        {
            // Without this call the XAML layout is never loaded and the control displays nothing.
            InitializeComponent();
        }
        #endregion
    }
}
