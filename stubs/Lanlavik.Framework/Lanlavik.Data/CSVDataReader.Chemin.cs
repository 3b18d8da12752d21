// Stands in for the framework's Lanlavik.Data.CSVDataReader (opening a file by its path with the reader's default
// encoding: UTF-8, or the encoding its byte-order mark gives).
using System.Globalization;
using System.IO;

namespace Lanlavik.Data
{
    public partial class CSVDataReader
    {
        public CSVDataReader(string chemin, CultureInfo culture)
            : this(new StreamReader(chemin, true), culture)
        {
        }
    }
}
