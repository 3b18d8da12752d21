namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Objet contenant un code produit et un prix associé
    /// </summary>
    public class CodeArticlePoidsPrix
    {
        /// <summary>
        /// Code article
        /// </summary>
        public string CodeArticle { get; set; }

        /// <summary>
        /// Poids de l'article
        /// </summary>
        public double? Poids { get; set; }

        /// <summary>
        /// Prix de l'article
        /// </summary>
        public decimal? Prix { get; set; }

        /// <summary>
        /// Le code de la devise de Prix
        /// </summary>
        public string DeviseCode { get; set; }
    }
}
