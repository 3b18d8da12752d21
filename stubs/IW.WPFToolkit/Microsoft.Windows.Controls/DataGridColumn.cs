// Stands in for the WPF Toolkit's DataGridColumn (Microsoft.Windows.Controls), the column type that screens written
// for the toolkit's grid read from its Columns. The grid stand-in (ExtendedDataGrid) holds WPF's own columns: this
// column is the WPF column it is taken from, and each member reads or writes that column.
using System.Windows;

namespace Microsoft.Windows.Controls
{
    public class DataGridColumn
    {
        private readonly System.Windows.Controls.DataGridColumn _colonne;

        private DataGridColumn(System.Windows.Controls.DataGridColumn colonne)
        {
            _colonne = colonne;
        }

        /// <summary>The grid's column as the toolkit names it (null stays null).</summary>
        public static implicit operator DataGridColumn(System.Windows.Controls.DataGridColumn colonne)
        {
            return colonne == null ? null : new DataGridColumn(colonne);
        }

        /// <summary>The WPF column this one reads and writes.</summary>
        public static implicit operator System.Windows.Controls.DataGridColumn(DataGridColumn colonne)
        {
            return colonne == null ? null : colonne._colonne;
        }

        public string SortMemberPath
        {
            get { return _colonne.SortMemberPath; }
            set { _colonne.SortMemberPath = value; }
        }

        public object Header
        {
            get { return _colonne.Header; }
            set { _colonne.Header = value; }
        }

        public double ActualWidth
        {
            get { return _colonne.ActualWidth; }
        }

        public int DisplayIndex
        {
            get { return _colonne.DisplayIndex; }
            set { _colonne.DisplayIndex = value; }
        }

        public Visibility Visibility
        {
            get { return _colonne.Visibility; }
            set { _colonne.Visibility = value; }
        }
    }
}
