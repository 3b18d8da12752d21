// Stands in for the WPF Toolkit's column header (Microsoft.Windows.Controls.Primitives.DataGridColumnHeader), which screens
// written for the toolkit's grid reach as the templated parent of their header template's content and ask for its
// column. The grid stand-in (ExtendedDataGrid) is WPF's grid, whose headers are WPF's: this header is the WPF header
// it is taken from (by the cast from the templated parent; anything else reads as null), and its column is that header's.
using System.Windows;

namespace Microsoft.Windows.Controls.Primitives
{
    public class DataGridColumnHeader
    {
        private readonly System.Windows.Controls.Primitives.DataGridColumnHeader _entete;

        private DataGridColumnHeader(System.Windows.Controls.Primitives.DataGridColumnHeader entete)
        {
            _entete = entete;
        }

        /// <summary>The WPF column header read as the toolkit's header (null, or anything but a header, reads as null).</summary>
        public static explicit operator DataGridColumnHeader(DependencyObject element)
        {
            System.Windows.Controls.Primitives.DataGridColumnHeader entete = element as System.Windows.Controls.Primitives.DataGridColumnHeader;
            return entete == null ? null : new DataGridColumnHeader(entete);
        }

        /// <summary>The column the header heads.</summary>
        public System.Windows.Controls.DataGridColumn Column
        {
            get { return _entete.Column; }
        }
    }
}
