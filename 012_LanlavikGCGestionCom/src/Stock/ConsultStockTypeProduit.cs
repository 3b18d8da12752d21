namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Type de produits pour filtrer les produits en stock dans certains écrans de consultation
    /// </summary>
    public enum ConsultStockTypeProduit
    {
        /// <summary>
        /// Vins et alcools
        /// </summary>
        VinAlcool,

        /// <summary>
        /// Autres articles et pas capsules ni emballages ni palettes ni conditionnment
        /// </summary>
        AutreArticle,

        /// <summary>
        /// Articles structurés
        /// </summary>
        ArticleStructure,

        /// <summary>
        /// Articles non structurés (AutreArticle - ArticleStructure)
        /// </summary>
        ArticleNonStructure,

        /// <summary>
        /// Capsules
        /// </summary>
        Capsule,

        /// <summary>
        /// Emballages
        /// </summary>
        Emballage,

        /// <summary>
        /// Palettes
        /// </summary>
        Palette,

        /// <summary>
        /// Conditionnements
        /// </summary>
        Conditionnement,

        /// <summary>
        /// Produits oenologiques
        /// </summary>
        ProduitOenologique,

        /// <summary>
        /// Produits matières sèches
        /// </summary>
        MatiereSeche,

        /// <summary>
        /// produits additionnels
        /// </summary>
        ProduitAdditionnel,

        /// <summary>
        /// Produits d'entretien
        /// </summary>
        ProduitEntretien,

        // Appended: no file shows a code for the two members below (StockRules reads them).
        Tous,

        Unique,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        Articles,
        Condis,
        MarchandisesFinis,
        MarchandisesSeches,
        PdtAdditif,
        PdtEntretien,
        PdtMatiereSeche,
        PdtOeno,
        PdtPropre,
        PdtStockInfoStructure,
        Produit,
        ProduitChapeau,
        ProduitFabrique,
        ProduitNegoce,
        ProduitOenologiques,
        ProduitVracNegoce,
        ProduitsAdditionels,
        VIN,
        Vinalc,
        VinsEtAlcools,
        // Appended: no file shows its code (ConsultStockInteropService reads it).
        SurFamille,
        // named by the stock consultation screen (015 ConsultStockModule); no file shows their codes: appended.
        Alcool, Intrant, Saisie, ArticlesNonStruct, Article, Vrac, VinEtAlcool, FamArt, Bouteille, AutresArticles, ArticlesStruc,
        VQ4, UM, Palettes, PRODUIT, NumeroSerie, Lot, IMMO, Groupe, Emballages, Conditionnements, Capsules, AMQ
    }
}
