namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Mode d'edition du carnet de commande.
    /// </summary>
    public enum ImpressionCarnetCmdModeEdition
    {
        /// <summary>
        /// ParProduitClient, 0, is the default value of an unset field.
        /// </summary>
        ParProduitClient,
        ParClientProduit,
        // named by callers (the stock consultation's order-book print); no file shows its code
        StatistiquesVentes
    }
}
