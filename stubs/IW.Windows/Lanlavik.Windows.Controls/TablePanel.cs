// Stands in for the maker's table layout (Lanlavik.Windows.Controls.TablePanel, Table, TableRow,
// TableColumnDefinition, TableBlank): a table lays its rows one under the other; each row places its
// cells, in order, in the table's columns (columns of the same index keep the same width in every row).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>A table column; its width is a number of pixels.</summary>
    public partial class TableColumnDefinition : FrameworkContentElement
    {
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(TableColumnDefinition), new PropertyMetadata(double.NaN));

        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }

        internal GridLength ToGridLength() { return double.IsNaN(Width) ? GridLength.Auto : new GridLength(Width); }
    }

    public partial class TableRowDefinition : TableRow { }

    public partial class TablePanel : StackPanel
    {
        private readonly Collection<object> _columns = new Collection<object>();

        public TablePanel() { Grid.SetIsSharedSizeScope(this, true); }

        /// <summary>The table's columns, in order (ColumnDefinition or TableColumnDefinition).</summary>
        public Collection<object> ColumnDefinitions { get { return _columns; } }

        /// <summary>The same columns, under the name the disgorging form writes (TablePanel.Columns).</summary>
        public Collection<object> Columns { get { return _columns; } }

        public Visibility GridLinesVisibility { get; set; }
    }

    public partial class Table : TablePanel { }

    /// <summary>An empty cell.</summary>
    public partial class TableBlank : FrameworkElement { }

    public partial class TableRow : Grid
    {
        public TableRow() { Loaded += (s, e) => LayCells(); }

        private void LayCells()
        {
            var table = Parent as TablePanel;
            if (table == null || ColumnDefinitions.Count > 0) return;
            for (var i = 0; i < table.ColumnDefinitions.Count; i++)
            {
                var column = table.ColumnDefinitions[i];
                var width = column is TableColumnDefinition ? ((TableColumnDefinition)column).ToGridLength() : column is ColumnDefinition ? ((ColumnDefinition)column).Width : GridLength.Auto;
                ColumnDefinitions.Add(new ColumnDefinition { Width = width, SharedSizeGroup = "C" + i });
            }
            for (var i = 0; i < Children.Count; i++) SetColumn(Children[i], i);
        }
    }
}
