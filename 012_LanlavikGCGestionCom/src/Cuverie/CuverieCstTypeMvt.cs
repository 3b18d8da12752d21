// Missing from the first commit, written from its callers (InterventionRules, TypeMvtRules,
// TraçabiliteRules, InterventionDAL): the codes of the cellar movement types (column TypeMvtId).
// No file shows these codes; each is its name.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class TypeMvt
    {
        public static readonly string Apport = "Apport";
        public static readonly string Assemblage = "Assemblage";
        public static readonly string Chaptalisation = "Chaptalisation";
        public static readonly string Degorgement = "Degorgement";
        public static readonly string EntreeStock = "EntreeStock";
        public static readonly string FonteSucre = "FonteSucre";
        public static readonly string InventaireDeDepart = "InventaireDeDepart";
        public static readonly string MiseBt = "MiseBt";
        public static readonly string Perte = "Perte";
        public static readonly string RegroupementBarriques = "RegroupementBarriques";
        public static readonly string Remplissage = "Remplissage";
        public static readonly string Sortie = "Sortie";
        public static readonly string Transfert = "Transfert";
    }
}
