// Stands in for the maker's report engine (Lanlavik.Reporting.*): the report's description (iterations, fields, sorts),
// the requests a renderer sends to the GC's data generators (report layout, iteration data, field values) and the
// renderer object those requests are attached to. No renderer is rebuilt: whoever renders raises these requests.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;

namespace Lanlavik.Reporting.NativeInterop
{
    public enum DataType
    {
        Alphanumeric,
        DateTime,
        // named by callers (part 005's DAI print)
        Integer,
        Numeric,
        Alpha = Alphanumeric,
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
        // named by callers (part 005's DAI and register prints)
        Text,
        NamedField,
        // the names ImpressionStockRG gives the same kinds
        SimpleField = Unique, IteratingField = Iteration,
        // named by callers (the cellar-register export's fields of its own)
        UserDefined = NamedField + 1,
    }

    /// <summary>A field of the report as the renderer describes it.</summary>
    public class ReportField
    {
        public string Name { get; set; }
        public FieldKind Kind { get; set; }
        public DataType DataType { get; set; }
    }

    /// <summary>The value handed back for a field; only the member of the field's data type is read (null: no value).</summary>
    public struct DataValue
    {
        public string AlphanumericData { get; set; }
        public double? NumericData { get; set; }
        public DateTime? DateTimeData { get; set; }
    }

    /// <summary>A sort the report's designer set on an iteration.</summary>
    public class IterationSort
    {
        public string FieldName { get; set; }
        public bool Descending { get; set; }
    }

    public class ReportIteration
    {
        public string Name { get; set; }
    }

    /// <summary>The renderer's side of a generation, asked for what the report defines.</summary>
    public interface IGeneratingInterface
    {
        IEnumerable<IterationSort> GetIterationSorts(ReportIteration iteration);
    }

    public class NeedIterationCommandArgs
    {
        public IGeneratingInterface GeneratingInterface { get; set; }
        public ReportIteration Iteration { get; set; }
        /// <summary>1 for the first row asked of the iteration.</summary>
        public int OccurrenceNumber { get; set; }
        /// <summary>Set by the generator: false once the iteration has no row for this occurrence.</summary>
        public bool IsOccurrenceExist { get; set; }
    }

    public partial class NeedFieldDataCommandArgs
    {
        public ReportField Field { get; set; }
        public DataValue DataValue { get; set; }
    }
}

namespace Lanlavik.Reporting.ReportDescription
{
    /// <summary>The data type of a report field, as the prints open it (Lanlavik.Reporting.ReportDescription).</summary>
    public enum FieldType
    {
        AlphaNumerique,
        Date,
        // named by the shipment prints: a number, a decimal, a double, a binary value (a picture); alphanumeric and date
        // fields under the names they give them
        Numeric,
        Decimal,
        Double,
        Blob,
        Alpha = AlphaNumerique,
        String = AlphaNumerique,
        Datetime = Date,
    }
}

namespace Lanlavik.Reporting.Data.ReportDescription
{
    using Lanlavik.Reporting.Data;

    public enum SortDirection
    {
        Ascending,
        Descending,
    }

    public class SortDescription
    {
        public string FieldName { get; set; }
        public SortDirection SortDirection { get; set; }
    }

    public class SortDescriptionCollection : Collection<SortDescription>
    {
    }

    /// <summary>A field of the report; the data source column it reads is set by the generator.</summary>
    public class Field
    {
        public string Name { get; set; }
        public string DataColumnName { get; set; }
        public Lanlavik.Reporting.ReportDescription.FieldType FieldType { get; set; }
    }

    public class Fields : Collection<Field>
    {
    }

    /// <summary>A repeated block of the report, with its fields, sorts and the rows it is given.</summary>
    public class Iteration
    {
        private readonly Fields _fields = new Fields();
        private readonly SortDescriptionCollection _sortDescriptions = new SortDescriptionCollection();

        public string Name { get; set; }
        public Iteration ParentIteration { get; set; }
        /// <summary>True for an iteration of the report's first level (no parent iteration).</summary>
        public bool IsRoot { get { return ParentIteration == null; } }
        public Fields Fields { get { return _fields; } }
        public SortDescriptionCollection SortDescriptions { get { return _sortDescriptions; } }
        /// <summary>The rows of the iteration, as read by the renderer.</summary>
        public IDataReader DataSource { get; set; }
        /// <summary>The row of the data source the renderer stands on.</summary>
        public IDataRecord CurrentDataRecord { get { return DataSource; } }
    }
}

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    using Lanlavik.Reporting.Data.ReportDescription;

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

    public class NeedReportEventArgs : EventArgs
    {
        public Stream ReportStream { get; set; }
        public string ReportName { get; set; }
    }

    public class NeedIterationDataEventArgs : EventArgs
    {
        public NeedIterationDataEventArgs(Iteration iteration)
        {
            Iteration = iteration;
        }

        public Iteration Iteration { get; private set; }

        /// <summary>The rows given by the generator; they become the iteration's data source.</summary>
        public IDataReader DataSource
        {
            get { return Iteration.DataSource; }
            set { Iteration.DataSource = value; }
        }
    }

    public class NeedUniqueFieldsDataEventArgs : EventArgs
    {
        public NeedUniqueFieldsDataEventArgs(IEnumerable<FieldData> fieldsData)
        {
            FieldsData = new List<FieldData>(fieldsData);
        }

        public IList<FieldData> FieldsData { get; private set; }
    }

    /// <summary>The requests a renderer raises for the report layout, the unique fields and each iteration's rows.</summary>
    public class DataSourceRequestBehavior
    {
        public event EventHandler<NeedReportEventArgs> NeedReport;
        public event EventHandler<NeedUniqueFieldsDataEventArgs> NeedUniqueFieldsData;
        public event EventHandler<NeedIterationDataEventArgs> NeedIterationData;
    }
}

namespace Lanlavik.Reporting.Rendering
{
    using Lanlavik.Reporting.Data.Behaviors.Request;

    /// <summary>A document to render, with the behaviors that supply its data; disposing it lets its behaviors go.</summary>
    public partial class DocumentRender : IDisposable
    {
        private readonly List<DataSourceRequestBehavior> _requestBehaviors = new List<DataSourceRequestBehavior>();

        public IList<DataSourceRequestBehavior> RequestBehaviors { get { return _requestBehaviors; } }

        public void Dispose()
        {
            _requestBehaviors.Clear();
        }
    }
}
