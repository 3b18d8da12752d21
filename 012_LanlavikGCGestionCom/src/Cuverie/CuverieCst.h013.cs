// Missing from the first commit, written from its caller (part 013 ImportInventairesDepartRules): the container kinds as an
// opening-inventory import line writes them, which the line's text is parsed back into (the data values of TypeContenantEnum,
// its names), and that line's field count (it reads champs[0] to champs[13]).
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
    }
}
