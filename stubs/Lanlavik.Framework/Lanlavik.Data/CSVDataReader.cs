// Stands in for the framework's Lanlavik.Data.CSVDataReader (one more member): a first line holding the column names,
// skipped before the records are read (callers set it right after opening, before the first Read).
namespace Lanlavik.Data
{
    public partial class CSVDataReader
    {
        private bool _premiereLigneNomsColonnes;

        public bool FirstLineIsColumnNames
        {
            get { return _premiereLigneNomsColonnes; }
            set
            {
                if (value && !_premiereLigneNomsColonnes && Fields == null)
                {
                    _reader.ReadLine();
                }
                _premiereLigneNomsColonnes = value;
            }
        }
    }
}
