// Stands in for the framework's Lanlavik.Data.CSVDataReader (more members): opening a file with its encoding,
// choosing the field separator, reading a field of the record last read.
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.Data
{
    public partial class CSVDataReader
    {
        public CSVDataReader(string chemin, CultureInfo culture, Encoding encodage)
            : this(new StreamReader(chemin, encodage), culture)
        {
        }

        public char FieldSeparator
        {
            get { return _separateur[0]; }
            set { _separateur = value.ToString(); }
        }

        /// <summary>The field at the index in the record last read.</summary>
        public string GetString(int index)
        {
            return Fields[index];
        }
    }
}
