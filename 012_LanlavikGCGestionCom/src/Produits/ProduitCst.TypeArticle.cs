// Missing from the first commit, written from its callers (part 015's article and family lookup filters): the kind of
// article a lookup keeps. FamArtLookupFilter's comment shows Vin (families holding wines) and Standard (the others,
// services included); the other members are named by the stock screens' filters.
namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        public enum TypeArticle
        {
            Vin,
            Standard,
            // named by callers; no file shows its code
            Mvt,
            Normal,
            Produit,
            ProduitFini,
            VinVrac,
        }
    }
}
