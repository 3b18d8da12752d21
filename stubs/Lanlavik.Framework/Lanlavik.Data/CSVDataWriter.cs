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

        public void Write(params object[] fields)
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
            _writer.WriteLine(string.Join(FieldSeparator.ToString(), fields.Select(f => Quote(Convert.ToString(f, _culture), f is string))));
        }

        private string Quote(string field, bool isString)
        {
            if (field == null)
            {
                return string.Empty;
            }
            string d = TextFieldDelimitor.ToString();
            bool quote = TextFieldDelimitorCondition == TextFieldDelimitorWritingCondition.Always
                || (TextFieldDelimitorCondition == TextFieldDelimitorWritingCondition.OnString && isString)
                || field.IndexOfAny(new[] { FieldSeparator, TextFieldDelimitor, '\r', '\n' }) >= 0;
            return quote ? d + field.Replace(d, d + d) + d : field;
        }

        public void Dispose()
        {
            _writer.Flush();
            if (_fichierOuvert)
            {
                _writer.Dispose();
            }
        }
    }
}
