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
        ParClientProduit
    }
}
