// Stand-in for the maker's framework (Lanlavik.Data.AdvancedFilter): what an advanced search holds. An element is either a
// group of elements joined by AND or OR, or one condition: the field it tests (FilterFieldId, a FilterField's Name), the
// comparison, the value compared with, and whether the value is still to be asked of the user (ToBeDefined).
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    public enum LogicalOperator
    {
        And,
        Or,
    }

    // no file shows the comparisons a condition offers; chosen
    public enum FilterOperator
    {
        Equal,
        NotEqual,
        Contains,
        StartsWith,
        EndsWith,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        IsNull,
        IsNotNull,
    }

    public partial class FilterElement
    {
        [DataMember] public FilterGroup Group { get; set; }
        [DataMember] public Filter Filter { get; set; }
    }

    [DataContract]
    public partial class FilterGroup
    {
        [DataMember] public LogicalOperator Operator { get; set; }
        [DataMember] public List<FilterElement> Filters { get; set; } = new List<FilterElement>();
    }

    [DataContract]
    public partial class Filter
    {
        [DataMember] public string FilterFieldId { get; set; }
        [DataMember] public FilterOperator Operator { get; set; }
        [DataMember] public object Value { get; set; }
        [DataMember] public bool ToBeDefined { get; set; }
    }
}
