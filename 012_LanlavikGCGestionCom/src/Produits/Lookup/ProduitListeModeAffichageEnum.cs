namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Mode d'affichage de la liete des produits (sélection ou saisie d'une référence produit)
    /// </summary>
    public enum ProduitListeModeAffichageEnum
    {
        /// <summary>
        /// Implicit values: AffichageSimple is 0, the default, and AffichageStock is 1.
        /// </summary>
        AffichageSimple,
        AffichageStock,
        Simple = AffichageSimple,
        PopupFluxMouvtStockExport = AffichageStock
    }
}
