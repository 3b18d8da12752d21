// Stands in for the WPF Toolkit's DataGridTemplateColumn (Microsoft.Windows.Controls): a column whose cells show
// the DataTemplate it carries, as the GC's XAML declares it in its item lists.
using System.Windows;

namespace Microsoft.Windows.Controls
{
    public class DataGridTemplateColumn : DependencyObject
    {
        public static readonly DependencyProperty CellTemplateProperty =
            DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(DataGridTemplateColumn));

        /// <summary>The template each cell of the column shows.</summary>
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        public object Header { get; set; }
    }
}
