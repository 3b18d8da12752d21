// Stands in for the framework's Lanlavik.Data.FormatState.ExtendedDataGridFormatState: the saved layout of one
// extended data grid, one element of a window's MainFormatState (the GC's screens build and read it by that base).
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    [DataContract]
    public partial class ExtendedDataGridFormatState : FormatStateElementBase
    {
        private List<ExtendedDataGridColumnFormatState> _columnFormatStates = new List<ExtendedDataGridColumnFormatState>();

        /// <summary>The saved layout of the grid's columns, in their order.</summary>
        [DataMember]
        public List<ExtendedDataGridColumnFormatState> ColumnFormatStates
        {
            get { return _columnFormatStates; }
            set { _columnFormatStates = value; }
        }
    }
}
