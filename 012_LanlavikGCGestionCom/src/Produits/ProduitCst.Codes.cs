// Missing from the first commit, written from their callers (parts 009, 013, 014, 015): the product codes.
// Where a file shows the stored code it is taken from there: the product types as part 003's
// ParametreCst.TypeProduit holds them, the derived-product ids as ParametreCst.ProduitDerive's codes
// (TravailAFaconTransformation compares them with Produit.ProduitDeriveId), the article types of
// packaging/wrapping as the product-type codes that ImpressionBordereauExpeditionDAL compares them with.
// Where no file shows the code, the member's name is its code.
namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        /// <summary>Codes of the product types (GCGestCom.Produit.TypeProduitId).</summary>
        public static class TypeProduit
        {
            public const string PRODUIT_VIN_ALCOOL_VRAC = "V";
            public static readonly string COMMERCIALISABLE = "COM";
            public static readonly string PRODUIT_DERIVE = "R";
            public static readonly string EMBALLAGE = "EMBAL";
            public static readonly string CONDITIONNEMENT = "CONDI";
            public static readonly string CAPSULE = "CAPSU";
            public static readonly string PALETTE = "PALET";
            public static readonly string NON_COMMERCIALISABLE = "NCOM";
            public static readonly string PALETTE_STANDARD = "PALSD";
            public static readonly string COLIS_COMPOSE = "COLCO";
            public static readonly string CUVE_PRODUIT_OENOLOGIQUE = "OENO";
            public static readonly string CUVE_PRODUIT_ENTRETIEN = "ENTRE";
            public static readonly string CUVE_PRODUIT_ADDITIONNEL = "ADDIT";
            public static readonly string CUVE_MODELE_BARRIQUE = "BARRI";
            public static readonly string ArticleLigne = "L";
            public static readonly string ArticlePied = "ArticlePied";
            public static readonly string MATIERE_SECHE = "MSECH";
        }

        /// <summary>Article types of the interop articles, by product type.</summary>
        public static class TypeArtic
        {
            public static readonly string ARTICLE_CAPSULE = "ARTICLE_CAPSULE";
            public static readonly string ARTICLE_COLIS_COMPOSE = "ARTICLE_COLIS_COMPOSE";
            public static readonly string ARTICLE_COMMERC = "ARTICLE_COMMERC";
            public static readonly string ARTICLE_CONDI = "CONDI";
            public static readonly string ARTICLE_EMBAL = "EMBAL";
            public static readonly string ARTICLE_NON_COMMERC = "ARTICLE_NON_COMMERC";
            public static readonly string ARTICLE_PALETTE = "ARTICLE_PALETTE";
            public static readonly string ARTICLE_PALETTE_STD = "ARTICLE_PALETTE_STD";
            public static readonly string ARTICLE_DERIVES = "ARTICLE_DERIVES";
            public static readonly string ARTICLE_VRAC_VIN_ALCOOL = "ARTICLE_VRAC_VIN_ALCOOL";
            public static readonly string CUVE_ARTICLE_BARRIQUE = "CUVE_ARTICLE_BARRIQUE";
            public static readonly string CUVE_ARTICLE_ENTRETIEN = "CUVE_ARTICLE_ENTRETIEN";
            public static readonly string CUVE_ARTICLE_OENOLOGIQUE = "CUVE_ARTICLE_OENOLOGIQUE";
            public static readonly string CUVE_ARTICLE_MATIERE_SECHE = "CUVE_ARTICLE_MATIERE_SECHE";
            public static readonly string CUVE_ARTICLE_ADDITIONNEL = "CUVE_ARTICLE_ADDITIONNEL";
        }

        /// <summary>Codes of the system products (GCGestCom.Produit.Code).</summary>
        public static class CodeProduitCst
        {
            public static readonly string BOURBES = "BOURBES";
            public static readonly string BVD = "BVD";
            public static readonly string COMMENTAIRE = "COMMENTAIRE";
            public static readonly string DRAB = "DRAB";
            public static readonly string DRAR = "DRAR";
            public static readonly string LIES = "LIES";
            public static readonly string LIQCH = "LIQCH";
            public static readonly string LIQEX = "LIQEX";
            public static readonly string LIQTIR = "LIQTIR";
            public static readonly string MCR = "MCR";
            public static readonly string MOUT = "MOUT";
            public static readonly string REBECHES = "REBECHES";
            public static readonly string SUCRE = "SUCRE";
            public static readonly string VCI = "VCI";
        }

        /// <summary>Derived-product ids of the products (GCGestCom.Produit.ProduitDeriveId).</summary>
        public static class IdentifiantProduitDeriveCst
        {
            public static readonly string BVD = "BVD";
            public static readonly string LIES = "LIES";
            public static readonly string LIQCH = "LIQCH";
            public static readonly string LIQEX = "LIQEX";
            public static readonly string LIQTI = "LIQTI";
            public static readonly string MCR = "MCR";
            public static readonly string MOUT = "MOUT";
            public static readonly string REBECHES = "REBEC";
            public static readonly string SUCRE = "SUCRE";
        }

        /// <summary>Ids of the treatment types of the oenological products (PdtOeno.TypeTraitementPdtOenoId).</summary>
        public static class TypeTraitementPdtOeno
        {
            public static readonly string ACID = "ACID";
            public static readonly string AJALC = "AJALC";
            public static readonly string DESAC = "DESAC";
            public static readonly string DETAC = "DETAC";
        }

        /// <summary>Codes of the packaging products.</summary>
        public static class CodeCondiCst
        {
            public const string Vrac = "Vrac";
        }
    }
}
