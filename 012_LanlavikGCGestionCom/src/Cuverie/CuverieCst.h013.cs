// Missing from the first commit, written from their callers (part 013 ImportInventairesDepartRules, ImportApportsRules): the
// container kinds as an opening-inventory import line writes them, which the line's text is parsed back into (the data values
// of TypeContenantEnum, its names); the field counts of the import lines (no file shows these values; chosen, as in CuverieCst.cuvpar.cs:
// one more than the highest field index the line's rule reads); the date and time formats of a grape-delivery file; the product kind of a miscellaneous product.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class TypeContenant
    {
        public const string CUVE = "Cuve";
        public const string BARRIQUE = "Barrique";
        public const string PILEBARRIQUES = "PileBarriques";
        public const string LOTBOUTEILLES = "LotBouteilles";
        public const string LOTBOUTEILLESDEGORGEES = "LotBouteillesDegorgees";
    }

    public static partial class NbreProprietesImport
    {
        public static readonly int ImportInventaireDepart = 14;
        public static readonly int BonLivraisonApport = 16;
        public static readonly int ParcelleApport = 14;
        public static readonly int DestinationApport = 13;
        public static readonly int CritereAnalytiqueApport = 4;
    }

    public static partial class ImportApports
    {
        // no file shows this value; chosen: day/month/year, as the slips' dates are read in France
        public const string FormatDate = "dd/MM/yyyy";
        // the file's own example of a slip time is "14:35"
        public const string FormatHeure = "HH:mm";
    }

    public static partial class TypeProduit
    {
        public static readonly string DIV = "DIV";
    }
}
