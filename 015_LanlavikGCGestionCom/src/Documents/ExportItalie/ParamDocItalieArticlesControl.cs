/*
 * Declares a UIControl subclass with no fields or behaviour here; its constructor just calls
 * InitializeComponent and nothing else.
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
    public partial class ParamDocItalieArticlesControl : UIControl
    {
        public ParamDocItalieArticlesControl()
        {
            // Nothing is set or bound in code after this call.
            this.InitializeComponent();
        }
    }
}
