// Stand-in for the maker's framework (Lanlavik.Data.DataContainer): a table written to a stream (here as XML with its
// schema, DataTable.ReadXml reads it back).
using System;
using System.Data;
using System.IO;

namespace Lanlavik.Data
{
    public static partial class DataContainer
    {
        /// <summary>Writes the table (rows and schema) to the stream.</summary>
        public static IDisposable CreateFrom(DataTable table, Stream stream)
        {
            if (string.IsNullOrEmpty(table.TableName))
                table.TableName = "Table";
            table.WriteXml(stream, XmlWriteMode.WriteSchema);
            stream.Flush();
            return table;
        }
    }

}
