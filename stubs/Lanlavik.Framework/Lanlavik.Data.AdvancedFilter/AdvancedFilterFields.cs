// Stand-in for the maker's framework (Lanlavik.Data.AdvancedFilter.FilterField/FieldType, Lanlavik.StringExtensions): what an
// advanced-search field carries (its column, label, bound property, kind of value, category, lookup and whether a combo
// picks its value), and the case-blind "contains" test of the list filters.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    public enum FieldType
    {
        STRING,
        BOOL,
        DATETIME,
        DECIMAL,
        INT64,
        UINT64,
        LOOKUP,
        // named by callers; no file shows their codes
        KeyLookUp,
        Date,
        Text,
        ModalComboBox,
        Boolean,
        Integer,
    }

    public partial class FilterField
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Label { get; set; }
        [DataMember] public string BindingPath { get; set; }
        [DataMember] public FieldType Type { get; set; }
        [DataMember] public string Category { get; set; }
        [DataMember] public string LookupKind { get; set; }
        [DataMember] public bool IsComboField { get; set; }
    }
}

namespace Lanlavik
{
    public static partial class StringExtensions
    {
        public static bool ContainsIgnoreCase(this string text, string value)
        {
            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
