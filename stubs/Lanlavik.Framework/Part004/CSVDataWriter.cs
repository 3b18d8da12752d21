// Stand-in for the maker's framework (Lanlavik.Data.CSVDataWriter): writes rows of fields as CSV
// lines to a TextWriter (values formatted in the given culture), the column names first. A field holding the separator, a quote or a
// line break is quoted (a quote doubled); a null field is written empty.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class CSVDataWriter : IDisposable
    {
        private readonly TextWriter _writer;
        private readonly CultureInfo _culture;
        private bool _enTeteEcrit;

        public CSVDataWriter(TextWriter writer, CultureInfo culture)
        {
            _writer = writer;
            _culture = culture;
            FieldSeparator = culture.TextInfo.ListSeparator[0];
        }

        public char FieldSeparator { get; set; }

        public string[] ColumnNames { get; set; }

        public void Write(object[] fields)
        {
            if (!_enTeteEcrit && ColumnNames != null)
            {
                WriteLine(ColumnNames);
            }
            _enTeteEcrit = true;
            WriteLine(fields);
        }

        private void WriteLine(object[] fields)
        {
            _writer.WriteLine(string.Join(FieldSeparator.ToString(), fields.Select(f => Quote(Convert.ToString(f, _culture)))));
        }

        private string Quote(string field)
        {
            if (field == null)
            {
                return string.Empty;
            }
            return field.IndexOfAny(new[] { FieldSeparator, '"', '\r', '\n' }) >= 0 ? "\"" + field.Replace("\"", "\"\"") + "\"" : field;
        }

        public void Dispose()
        {
            _writer.Flush();
        }
    }
}
