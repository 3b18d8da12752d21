// Missing from the first commit, written from its callers (part 013 ImpressionDeclarationStockRules, part 015
// ImpressionDeclarationStock): the data column names of the stock declaration printout, as part 014's
// ImpressionDeclarationStockDAL names them in its SELECT (the derived-product columns, which no file shows, bear
// their own names).
namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDeclarationStockLibelleColonne
    {
        public static class StockVinAlcColonne
        {
            public static readonly string VinAlcId = "VinAlcId";
            public static readonly string CodeCouleurFamille = "CodeCouleurFamille";
            public static readonly string EstReserve = "EstReserve";
            public static readonly string Quantite = "Quantite";
            public static readonly string Volume = "Volume";
            public static readonly string Centilisation = "Centilisation";
            public static readonly string TypeContenant = "TypeContenant";
            public static readonly string Millesime = "Millesime";
            public static readonly string DateTirage = "DateTirage";
            public static readonly string TypeCommercialisation = "TypeCommercialisationId";
            public static readonly string CodeProduitChampenois = "CodeProduitChampenois";
        }

        public static class StockProduitDeriveColonne
        {
            public static readonly string TypeProduitDerive = "TypeProduitDerive";
            public static readonly string Volume = "Volume";
        }
    }
}
