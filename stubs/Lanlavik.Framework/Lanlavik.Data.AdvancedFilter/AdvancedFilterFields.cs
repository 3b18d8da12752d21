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
        // named by the customer/supplier lookup's columns (ClientFournisseurListeUIRules): the kinds above under other names
        // (text, number, key picked in a lookup, coded value shown through a lookup)
        String = STRING,
        Number = DECIMAL,
        Key = KeyLookUp,
        Enumeration = LOOKUP,
    }

    /// <summary>The comparisons an advanced-search field offers (named by the customer/supplier lookup: "contains").</summary>
    [Flags]
    public enum Criterion
    {
        None = 0,
        Containing = 1,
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
        /// <summary>The comparisons the field offers; None: those of its kind.</summary>
        [DataMember] public Criterion AllowedCriteria { get; set; }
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
