// Missing from the first commit, written from its callers (stock rules, product services): the codes of
// the kinds of article family (FamArt.TypeFamArt, column FamPdt.TypeFamPdtId). No file shows the codes:
// the names stand as the codes.
namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        public static class FamArtTypeFamille
        {
            public const string FAMILLE_VIN_ALCOOL = "FAMILLE_VIN_ALCOOL";
            public const string FAMILLE_ARTICLE = "FAMILLE_ARTICLE";
        }
    }
}
