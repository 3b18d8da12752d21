namespace Lanlavik.GC.GestionCom.Produits
{
    #region ProduitPreferentielRules

    /// <summary>
    /// Class contenant les règles de gestion pour les produits préférentiels
    /// </summary>
    public static class ProduitPreferentielRules
    {
        #region Valider

        /// <summary>
        /// Valider le produit préférentiel selon les règles de gestion
        /// </summary>
        /// <param name="leProduitPreferentiel">Le ProduitPreferentiel à valider</param>
        /// <returns>Le résultat des règles de gestion</returns>
        public static Lanlavik.Data.BusinessResult Valider(ProduitPreferentiel leProduitPreferentiel)
        {
            // Règles de gestion 
            Lanlavik.Data.BusinessResult result
                    = new Lanlavik.Data.BusinessResult();

            // Both rules are checked independently, so a result may carry both errors at once. The
            // argument must not be null.
            if (string.IsNullOrWhiteSpace(leProduitPreferentiel.LibelleTPV))
            {
                // A whitespace-only label counts as missing.
                result.AddError(() => leProduitPreferentiel.LibelleTPV,
                    Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire,
                    Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.LibelleTPVObligatoire);
            }

            // A product reference is required, so a preferred entry must point to a product.
            if (Lanlavik.GuidHelper.IsNullOrEmpty(leProduitPreferentiel.ProduitId))
            {
                result.AddError(() => leProduitPreferentiel.ProduitId,
                    Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.ParamGenCaisse.ProduitObligatoire,
                    Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.ProduitObligatoire);
            }

            return result;
        }
        #endregion
    } 
    #endregion
}
