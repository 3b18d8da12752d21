// Stands in for the maker's table layout (Lanlavik.Windows.Controls.TablePanel, Table, TableRow,
// TableColumnDefinition, TableBlank): a table lays its rows one under the other; each row places its
// cells, in order, in the table's columns (columns of the same index keep the same width in every row).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class TableColumnDefinition : ColumnDefinition { }

    public partial class TableRowDefinition : RowDefinition { }

    public partial class TablePanel : StackPanel
    {
        private readonly Collection<ColumnDefinition> _columns = new Collection<ColumnDefinition>();

        public TablePanel() { Grid.SetIsSharedSizeScope(this, true); }

        /// <summary>The table's columns, in order.</summary>
        public Collection<ColumnDefinition> ColumnDefinitions { get { return _columns; } }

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
                ColumnDefinitions.Add(new ColumnDefinition { Width = table.ColumnDefinitions[i].Width, SharedSizeGroup = "C" + i });
            for (var i = 0; i < Children.Count; i++) SetColumn(Children[i], i);
        }
    }
}
