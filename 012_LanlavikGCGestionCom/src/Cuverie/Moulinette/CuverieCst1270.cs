// Missing from the first commit, written from its callers (part 013 src/Cuverie/Moulinette, part 006 src/Moulinette): the Cuverie
// constants of the 1270 database that the migration reads: the kinds of movement (TypeMvtId), the entry/exit codes (TypeMvtESId)
// and the unit codes. The values are those of the current constants (CuverieCst.TypeMvt, TypeMouvementES, Unite).
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public static class CuverieCst1270
    {
        public static class TypeMvt
        {
            public static readonly string Apport = "Apport";
            public static readonly string Assemblage = "Assemblage";
            public static readonly string Degorgement = "Degorgement";
            public static readonly string EntreeStock = "EntreeStock";
            public static readonly string FonteSucre = "FonteSucre";
            public static readonly string InventaireDeDepart = "InventaireDeDepart";
            public static readonly string MiseBt = "MiseBt";
            public static readonly string Perte = "Perte";
            public static readonly string Remplissage = "Remplissage";
            public static readonly string Sortie = "Sortie";
            public static readonly string Transfert = "Transfert";
        }

        public static class TypeMouvementES
        {
            public const string ENTREE = "ENTREE";
            public const string SORTIE = "SORTIE";
        }

        public static class Unite
        {
            public static readonly string HECTOLITRE = "HECTOLITRE";
        }
    }
}
