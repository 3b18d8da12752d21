// Stands in for the maker's dynamic grid cell (Lanlavik.Windows.Data.DynamicCell and its DynamicDataType): a cell whose
// editor follows a data type chosen at run time, bound to one property of a source view, with its lookup kind, length
// and number format.
namespace Lanlavik.Windows.Data
{
    public enum DynamicDataType
    {
        Text,
        String,
        Number,
        Decimal,
        Date,
        DateTime,
        Lookup,
        Enumerable,
    }

    public class DynamicCell
    {
        public DynamicCell(object source, string propertyName, DynamicDataType dataType)
        {
            Source = source;
            PropertyName = propertyName;
            DataType = dataType;
        }

        /// <summary>The view the cell edits a property of.</summary>
        public object Source { get; private set; }

        /// <summary>The name of the edited property of the source.</summary>
        public string PropertyName { get; private set; }

        public DynamicDataType DataType { get; private set; }

        /// <summary>The lookup opened to choose the value (Lookup, Enumerable).</summary>
        public Lanlavik.Windows.Lookups.LookupKind LookupKind { get; set; }

        /// <summary>The longest text or number accepted; 0 for no limit.</summary>
        public int MaxLength { get; set; }

        public bool FixedDecimal { get; set; }

        public bool FixedInteger { get; set; }

        public string FormatText { get; set; }
    }
}
