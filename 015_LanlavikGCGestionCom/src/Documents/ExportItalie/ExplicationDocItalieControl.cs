/*
 * Declares a UIControl subclass with no fields or logic of its own; creating one only runs
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Triggers;
using System;
using Lanlavik.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class ExplicationDocItalieControl : UIControl
    {
        public ExplicationDocItalieControl()
        {
            // The constructor adds no setup of its own beyond this call.
            this.InitializeComponent();
        }
    }
}
