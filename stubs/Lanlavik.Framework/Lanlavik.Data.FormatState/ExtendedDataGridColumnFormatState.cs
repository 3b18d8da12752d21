// Stands in for the framework's Lanlavik.Data.FormatState.ExtendedDataGridColumnFormatState: the saved layout of one column of
// an extended data grid, found by its name (the customer/supplier lookups' dynamic columns, 015, rebuild their columns from them).
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    [DataContract]
    public partial class ExtendedDataGridColumnFormatState
    {
        [DataMember] public string Name { get; set; }
    }
}
