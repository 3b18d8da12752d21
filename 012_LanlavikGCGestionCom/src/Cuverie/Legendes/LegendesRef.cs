// Missing from the first commit, written from its callers (LegendeDAL, LegendeRules, FicheInfoService...): the ids of the
// legend references (Cuverie.LegendeRef.Id). No file shows them: as for the other system codes (CuverieCst.cs), each id is
// its name.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class LegendesRef
    {
        public static readonly string AutreInfoProduit = "AutreInfoProduit";
        public static readonly string CahierCharges = "CahierCharges";
        public static readonly string Capacite = "Capacite";
        public static readonly string Couleur = "Couleur";
        public static readonly string Cuvee = "Cuvee";
        public static readonly string Famille = "Famille";
        public static readonly string Millesime = "Millesime";
        public static readonly string ModeleBarrique = "ModeleBarrique";
        public static readonly string Prix = "Prix";
        public static readonly string Produit = "Produit";
        public static readonly string Remplissage = "Remplissage";
        public static readonly string RemplissagePourcentage = "RemplissagePourcentage";
        public static readonly string RemplissageUnite = "RemplissageUnite";
        public static readonly string Stade = "Stade";
        public static readonly string TypeCuve = "TypeCuve";
        public static readonly string TypeFroid = "TypeFroid";
        public static readonly string TypeProduit = "TypeProduit";
        public static readonly string UtilisationContenant = "UtilisationContenant";
        public static readonly string ZoneLibre1 = "ZoneLibre1";
        public static readonly string ZoneLibre2 = "ZoneLibre2";
        public static readonly string ZoneLibre3 = "ZoneLibre3";
        public static readonly string ZoneLibre4 = "ZoneLibre4";
        public static readonly string ZoneLibre5 = "ZoneLibre5";
    }
}
