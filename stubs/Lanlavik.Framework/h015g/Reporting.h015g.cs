// Stands in for the maker's report engine (Lanlavik.Reporting.*): the requests a report renderer sends to the GC's data
// generators (the next row of an iteration, the value of a field) and the field and value descriptions they carry.
// No renderer is rebuilt: whoever renders fills these requests and reads the answers back.
using System;
using System.Collections.Generic;

namespace Lanlavik.Reporting.NativeInterop
{
    public enum DataType
    {
        Alphanumeric,
        DateTime,
    }
}

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    using Lanlavik.Reporting.NativeInterop;

    public enum FieldKind
    {
        Unique,
        Iteration,
        DataField,
        CalculatedField,
    }

    /// <summary>A field of the report as the renderer describes it.</summary>
    public class ReportField
    {
        public string Name { get; set; }
        public FieldKind Kind { get; set; }
        public DataType DataType { get; set; }
    }

    /// <summary>The value handed back for a field; only the member of the field's data type is read.</summary>
    public struct DataValue
    {
        public string AlphanumericData { get; set; }
        public DateTime DateTimeData { get; set; }
    }

    /// <summary>A sort the report's designer set on an iteration.</summary>
    public class IterationSort
    {
        public string FieldName { get; set; }
        public bool Descending { get; set; }
    }

    public class Iteration
    {
        public string Name { get; set; }
    }

    /// <summary>The renderer's side of a generation, asked for what the report defines.</summary>
    public interface IGeneratingInterface
    {
        IEnumerable<IterationSort> GetIterationSorts(Iteration iteration);
    }

    public class NeedIterationCommandArgs
    {
        public IGeneratingInterface GeneratingInterface { get; set; }
        public Iteration Iteration { get; set; }
        /// <summary>1 for the first row asked of the iteration.</summary>
        public int OccurrenceNumber { get; set; }
    }

    public class NeedFieldDataCommandArgs
    {
        public ReportField Field { get; set; }
        public DataValue DataValue { get; set; }
    }
}

namespace Lanlavik.Reporting.Data
{
    public enum FieldType
    {
        AlphaNumerique,
        Date,
    }

    public class Field
    {
        public string DataColumnName { get; set; }
        public FieldType FieldType { get; set; }
    }

    /// <summary>A field of the report and the value the data source gives it.</summary>
    public class FieldData
    {
        public FieldData(Field field)
        {
            Field = field;
        }

        public Field Field { get; private set; }
        public object Value { get; set; }
    }
}
