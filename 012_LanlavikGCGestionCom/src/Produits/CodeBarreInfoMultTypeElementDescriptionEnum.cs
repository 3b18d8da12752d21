namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Description du type d'élément unitaire d'une information multiple d'un code barre
    /// </summary>
    public enum CodeBarreInfoMultTypeElementDescriptionEnum
    {
        /// <summary>
        /// Zero default, so an element whose description was never set reads as none rather than as
        /// a code, weight or price.
        /// </summary>
        none = 0,

        /// <summary>
        /// Code article
        /// </summary>
        CodeArticle = 1,

        /// <summary>
        /// Poids
        /// </summary>
        Poids = 2,

        /// <summary>
        /// Prix
        /// </summary>
        Prix = 3,

        // named by callers; no file shows its code
        PrixDevise = 4,
        inconnu = 5,
    }
}
