namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Implicit values 0 to 17 follow declaration order, so Carac1 to Carac9 are 6 to 14.
    /// </summary>
    public enum ConsultStockCritere
    {
        Technique,
        Famille,
        Millesime,
        Conditionnement,
        Cuvee,
        Emballage,
        Carac1,
        Carac2,
        Carac3,
        Carac4,
        Carac5,
        Carac6,
        Carac7,
        Carac8,
        Carac9,
        CouleurVin,
        Produit,
        Lot,
        // Appended: no file shows a code for the three members below (StockRules, ConsultStockRules read them).
        Tire,
        Emplacement,
        Contenant,
        // Appended: no file shows its code (ConsultStockInteropService reads it).
        Aucun
    }
}
