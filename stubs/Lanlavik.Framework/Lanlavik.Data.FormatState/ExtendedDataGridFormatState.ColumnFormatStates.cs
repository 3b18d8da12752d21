// Stands in for the framework's saved layout of a grid's columns (Lanlavik.Data.FormatState.ExtendedDataGridFormatState
// .ColumnFormatStates, ExtendedDataGridColumnFormatState): for each column of the grid, by its name, whether it is shown,
// its place and its width.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    public partial class ExtendedDataGridFormatState
    {
        private List<ExtendedDataGridColumnFormatState> _columnFormatStates = new List<ExtendedDataGridColumnFormatState>();

        [DataMember]
        public List<ExtendedDataGridColumnFormatState> ColumnFormatStates
        {
            get { return _columnFormatStates; }
            set { _columnFormatStates = value; }
        }
    }

    [DataContract]
    public partial class ExtendedDataGridColumnFormatState
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public bool IsVisible { get; set; }
        [DataMember] public int Order { get; set; }
        [DataMember] public double Width { get; set; }
    }
}
