// Stands in for the maker's rich-text grid column (Lanlavik.Windows.Controls.ExtendedDataGridRichTextColumn, assembly
// IW.Windows) that the shipment screens' XAML places: it shows the bound text and edits it over several lines.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGridRichTextColumn : DataGridBoundColumn, Microsoft.Windows.Controls.DataGridColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var texte = new TextBlock { TextWrapping = TextWrapping.Wrap };
            if (Binding != null) texte.SetBinding(TextBlock.TextProperty, Binding);
            return texte;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var saisie = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap };
            if (Binding != null) saisie.SetBinding(TextBox.TextProperty, Binding);
            return saisie;
        }
    }
}
