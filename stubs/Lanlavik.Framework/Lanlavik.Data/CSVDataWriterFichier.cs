// Stands in for the maker's framework (Lanlavik.Data.CSVDataWriter opened on a file path with its column titles and
// the file's encoding, as the mailing letters' merge file is written).
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.Data
{
    public partial class CSVDataWriter
    {
        public CSVDataWriter(string chemin, string[] titresColonnes, CultureInfo culture, Encoding encodage)
            : this(new StreamWriter(chemin, false, encodage), culture)
        {
            _fichierOuvert = true;
            ColumnNames = titresColonnes;
        }
    }
}
