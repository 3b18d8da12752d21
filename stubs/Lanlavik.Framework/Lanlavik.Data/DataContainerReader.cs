// Stand-in for the maker's framework (Lanlavik.Data.DataContainerReader, Lanlavik.Progiciel.Data.ColumnDescription): reads
// back, as a data reader, a table that DataContainer.CreateFrom wrote to a stream (XML with its schema), with the
// description of its columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.Data
{
    public sealed class DataContainerReader : IDataReader
    {
        private readonly DataTable _table = new DataTable();
        private readonly DataTableReader _lecteur;

        public DataContainerReader(Stream stream)
        {
            _table.ReadXml(stream);
            _lecteur = _table.CreateDataReader();
            ColumnDescriptions = _table.Columns.Cast<DataColumn>()
                .Select(c => new ColumnDescription { ColumnName = c.ColumnName, DataType = c.DataType }).ToList();
        }

        public IList<ColumnDescription> ColumnDescriptions { get; private set; }

        public object this[int i] { get { return _lecteur[i]; } }
        public object this[string name] { get { return _lecteur[name]; } }
        public int Depth { get { return _lecteur.Depth; } }
        public bool IsClosed { get { return _lecteur.IsClosed; } }
        public int RecordsAffected { get { return _lecteur.RecordsAffected; } }
        public int FieldCount { get { return _lecteur.FieldCount; } }
        public void Close() { _lecteur.Close(); }
        public DataTable GetSchemaTable() { return _lecteur.GetSchemaTable(); }
        public bool NextResult() { return _lecteur.NextResult(); }
        public bool Read() { return _lecteur.Read(); }
        public bool GetBoolean(int i) { return _lecteur.GetBoolean(i); }
        public byte GetByte(int i) { return _lecteur.GetByte(i); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return _lecteur.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
        public char GetChar(int i) { return _lecteur.GetChar(i); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return _lecteur.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
        public IDataReader GetData(int i) { return ((IDataRecord)_lecteur).GetData(i); }
        public string GetDataTypeName(int i) { return _lecteur.GetDataTypeName(i); }
        public DateTime GetDateTime(int i) { return _lecteur.GetDateTime(i); }
        public decimal GetDecimal(int i) { return _lecteur.GetDecimal(i); }
        public double GetDouble(int i) { return _lecteur.GetDouble(i); }
        public Type GetFieldType(int i) { return _lecteur.GetFieldType(i); }
        public float GetFloat(int i) { return _lecteur.GetFloat(i); }
        public Guid GetGuid(int i) { return _lecteur.GetGuid(i); }
        public short GetInt16(int i) { return _lecteur.GetInt16(i); }
        public int GetInt32(int i) { return _lecteur.GetInt32(i); }
        public long GetInt64(int i) { return _lecteur.GetInt64(i); }
        public string GetName(int i) { return _lecteur.GetName(i); }
        public int GetOrdinal(string name) { return _lecteur.GetOrdinal(name); }
        public string GetString(int i) { return _lecteur.GetString(i); }
        public object GetValue(int i) { return _lecteur.GetValue(i); }
        public int GetValues(object[] values) { return _lecteur.GetValues(values); }
        public bool IsDBNull(int i) { return _lecteur.IsDBNull(i); }

        public void Dispose()
        {
            _lecteur.Dispose();
            _table.Dispose();
        }
    }
}

namespace Lanlavik.Progiciel.Data
{
    /// <summary>A column of a data container: its name and type.</summary>
    public class ColumnDescription
    {
        public string ColumnName { get; set; }
        public Type DataType { get; set; }
    }
}
