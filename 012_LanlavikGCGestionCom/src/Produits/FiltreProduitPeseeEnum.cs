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
        NonPese
    }
}
