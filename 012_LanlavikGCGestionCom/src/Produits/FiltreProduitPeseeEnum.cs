namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Aucun is 0, the default value of an unset filter field.
    /// </summary>
    public enum FiltreProduitPeseeEnum
    {
        /// <summary>
        /// Aucun
        /// </summary>
        Aucun,

        /// <summary>
        /// En pesée
        /// </summary>
        EnPesee,

        /// <summary>
        /// Non pesé
        /// </summary>
        NonPese,

        // Named by callers (the till catalogue): no filter (Tous, RienAFiltrer), the weighed products (Pesée), and the two
        // filters its rules test as bits: FiltrerProduitAWeighingNON drops the products not sent to the scale (keeps
        // EnPesee), FiltrerProduitAWeighingOUI drops those sent to it (keeps NonPese).
        Tous = Aucun,
        RienAFiltrer = Aucun,
        Pesée = EnPesee,
        FiltrerProduitAWeighingNON = EnPesee,
        FiltrerProduitAWeighingOUI = NonPese
    }
}
