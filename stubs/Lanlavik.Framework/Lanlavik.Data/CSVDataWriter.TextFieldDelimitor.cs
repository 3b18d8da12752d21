// Stand-in for the maker's framework (Lanlavik.Data.CSVDataWriter): the text-field delimiter and
// when it is written (Part004's file writes the rows); a writer built on a TextWriter alone formats
// values in the current culture.
using System.Globalization;
using System.IO;

namespace Lanlavik.Data
{
    public enum TextFieldDelimitorWritingCondition
    {
        WhenNecessary,
        Always,
        OnString,
    }

    public partial class CSVDataWriter
    {
        private char _textFieldDelimitor = '"';

        public CSVDataWriter(TextWriter writer)
            : this(writer, CultureInfo.CurrentCulture)
        {
        }

        public char TextFieldDelimitor
        {
            get { return _textFieldDelimitor; }
            set { _textFieldDelimitor = value; }
        }

        public TextFieldDelimitorWritingCondition TextFieldDelimitorCondition { get; set; }
    }
}
