// Stands in for the framework's Lanlavik.Data.FormatState.ExtendedDataGridFormatState: the saved layout of one
// extended data grid, one element of a window's MainFormatState (the GC's screens build and read it by that base).
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    [DataContract]
    public partial class ExtendedDataGridFormatState : FormatStateElementBase
    {
    }
}
