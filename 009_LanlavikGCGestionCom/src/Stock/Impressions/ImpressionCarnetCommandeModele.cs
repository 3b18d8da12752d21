namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    /// <summary>
    /// Print layout for the order book; values are fixed at 0 and 1, so keep them unchanged.
    /// </summary>
    public enum ImpressionCarnetCommandeModele
    {
        /// <summary>
        /// impression par article
        /// </summary>
        ParArticle=0,

        /// <summary>
        /// impression par client
        /// </summary>
        ParClient=1
        
    }
}
