/*
 * Checks an AchatAutreArticle at reception and returns a BusinessResult that carries an error when
 * the purchase has no detail lines.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    #region Using Directives

    using GC.ComptaMat.Parametre;
    using GC.GestionCom.Produits;
    using Lanlavik.Data;

    #endregion

    public static class AchatAutreArticleRules
    {
        /// <summary>
        /// Contrôle à la réception.
        /// </summary>
        /// <param name="achat">Achat.</param>
        /// <returns><c>BusinessResult</c> du contrôle.</returns>
        public static BusinessResult ControlerReception(AchatAutreArticle achat)
        {
            var result = new BusinessResult();

            // An empty Details collection is the only condition checked, and the lambda ties the
            // error to the Details property.
            if (achat.Details.Count == 0)
            {
                result.AddError(() => achat.Details, BusinessErrorKindsGestionCom.AchatAutreArticle.AuMoinsUneReception, BusinessErrorResGestionCom.AchatAutreArticle.AuMoinsUneReception);
            }

            return result;
        }
    }
}
