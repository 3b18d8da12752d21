// Stand-in for the maker's data grid information cells and row actions (ExtendedDataGrid.InformationCells, .Actions):
// the cells shown under a grid's columns (totals and the like), each one a content control that the grid holds in its
// InformationCells list, and the actions (Lanlavik.Windows.Input.Action) offered on the grid's rows.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        private readonly ObservableCollection<ExtendedDataGridInformationCell> informationCells =
            new ObservableCollection<ExtendedDataGridInformationCell>();

        private readonly ObservableCollection<Lanlavik.Windows.Input.Action> actions =
            new ObservableCollection<Lanlavik.Windows.Input.Action>();

        /// <summary>The actions offered on the grid's rows.</summary>
        public ObservableCollection<Lanlavik.Windows.Input.Action> Actions
        {
            get { return actions; }
        }

        /// <summary>The information cells shown under the grid.</summary>
        public ObservableCollection<ExtendedDataGridInformationCell> InformationCells
        {
            get { return informationCells; }
        }
    }

    /// <summary>One information cell of an ExtendedDataGrid.</summary>
    public class ExtendedDataGridInformationCell : ContentControl
    {
    }
}
