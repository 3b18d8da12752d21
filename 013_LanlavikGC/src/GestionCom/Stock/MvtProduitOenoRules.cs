using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant l'implémentation métier des règles de gestion du Mouvement de Produit Oenologique.
    /// Cette classe contiendra l'ensemble des opérations nécessaires pour modifier/vérifier l'état d'un objet métier 
    /// de type MvtProduitOeno.
    /// </summary>
    public static class MvtProduitOenoRules
    {
        /// <summary>
        /// Initialiser les valeurs par défaut de MvtProduitOenoDetail.
        /// </summary>
        /// <param name="mvtProduitOenoDetail"></param>
        public static void InitialiserMvtProduitOenoDetail(MvtProduitOenoDetail mvtProduitOenoDetail)
        {
            if (mvtProduitOenoDetail == null)
            {
                throw new ArgumentNullException("mvtProduitOenoDetail");
            }
            mvtProduitOenoDetail.Id = Guid.NewGuid();
            mvtProduitOenoDetail.Produit = new StockProduit();
        }

        /// <summary>
        /// Contrôler un Mouvement de Produit Oenologique pour le gérer en base.
        /// </summary>
        /// <param name="mvtProduitOeno">MvtProduitOeno à contrôler pour le gérer en base.</param>
        /// <returns>Les erreurs d'incohérences des données du Mouvement de Produit Oenologique.</returns>
        public static BusinessResult ControlerMvtProduitOeno(MvtProduitOeno mvtProduitOeno)
        {
            // Créer l'objet de retour Liste des erreurs
            BusinessResult businessControlesResult = new BusinessResult();

            // An empty detail list is reported as an error rather than thrown, so the caller gets
            // every control result together.
            if (mvtProduitOeno.Details.Count == 0)
            {
                businessControlesResult.AddError((() => mvtProduitOeno.Details), BusinessErrorKindsGestionCom.MvtProduitOeno.DetailObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.DetailObligatoire);
            }

            // Renvoyer le résultat des contrôles
            return businessControlesResult;
        }
        #region Conversions et calcul des quantités/centilisation
        /// <summary>
        /// Contrôler un MvtProduitOenoDetail de type Mouvement de Produit Oenologique pour le gérer en base.
        /// </summary>
        /// <param name="mvtProduitOenoDetail">MvtProduitOenoDetail à contrôler pour le gérer en base.</param>
        /// <param name="estGestionStockObligatoireProduitOeno"></param>
        /// <param name="estLotObligatoire"></param>
        /// <returns>Les erreurs d'incohérences des données du MvtProduitOenoDetail.</returns>
        public static BusinessResult ControlerMvtProduitOenoDetail(MvtProduitOenoDetail mvtProduitOenoDetail, bool estGestionStockObligatoireProduitOeno, bool estLotObligatoire)
        {
            // Créer l'objet de retour Liste des erreurs
            BusinessResult businessControlesResult = new BusinessResult();
            if (mvtProduitOenoDetail.ProduitOenoId.IsNullOrEmpty())
            {
                businessControlesResult.AddError((() => mvtProduitOenoDetail.ProduitOenoId), BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.ProduitOenoObligatoire);
            }
            // Zero and negative volumes are separate errors with distinct messages, and both
            // checks run independently.
            if (mvtProduitOenoDetail.Volume == decimal.Zero)
            {
                businessControlesResult.AddError((() => mvtProduitOenoDetail.Volume), BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.VolumeObligatoire);
            }
            if (mvtProduitOenoDetail.Volume < decimal.Zero)
            {
                businessControlesResult.AddError((() => mvtProduitOenoDetail.Volume), BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, BusinessErrorResGestionCom.MvtProduitOeno.VolumeNegatif);
            }
            // Cas de lots obligatoire
            if (estLotObligatoire)
            {
                // Lot is required only when the caller says so; otherwise an empty lot passes.
                if (mvtProduitOenoDetail.LotPdtOenoId.IsNullOrEmpty())
                {
                    businessControlesResult.AddError((() => mvtProduitOenoDetail.LotPdtOenoId), BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.LotObligatoire);
                }
            }
            // A zero dose is treated as missing; a negative dose is not rejected here.
            if (mvtProduitOenoDetail.Dose == 0)
            {
                businessControlesResult.AddError((() => mvtProduitOenoDetail.Dose), BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.DoseObligatoire);
            }
            // Traitement de la quantité qui est obligatoire que si le produit est en gestion stock obligatoire (et non en fonction d'un TypeTraitementPdtOeno).
            if (estGestionStockObligatoireProduitOeno)
            {
                // Quantity must be present only under mandatory stock management; a value of zero
                // still passes.
                Nullable<double> quantite = mvtProduitOenoDetail.Quantite;
                if (quantite.HasValue == false)
                {
                    businessControlesResult.AddError((() => mvtProduitOenoDetail.Quantite), BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.MvtProduitOeno.QuantiteObligatoire);
                }
            }

            // Renvoyer le résultat des contrôles
            return businessControlesResult;
        }

        /// <summary>
        /// Calcul la quantité suivant les valeurs passés en paramèters
        /// </summary>
        /// <param name="quantiteinitiale">Quantité d'origine, utilisée si le votlume est nul (pour permettre de forcer une quantité avec une dose).</param>
        /// <param name="dose"></param>
        /// <param name="volume"></param>
        /// <param name="coeffConversion"></param>
        /// <returns>La nouvelle quantité calculé.</returns>
        public static Nullable<double> CalculerQuantite(Nullable<double> quantiteinitiale, double dose, decimal volume, Nullable<double> coeffConversion)
        {
            // A missing or zero coefficient becomes 1, which guarantees the division below is
            // never by zero.
            Nullable<double> newCoeffConversion = DeterminerCoeffConversionParDefaut(coeffConversion);

            // Dans le cas où le volume est null (pdt en vrac), alors la qte est la quantité d'origine.
            if (volume > default(decimal))
            {
                // Example: dose 20, volume 50, coefficient 100 gives 20 * 50 / 100 = 10.
                return dose * (double)volume / newCoeffConversion.Value;
            }
            // With zero or negative volume the entered quantity is kept, which allows a quantity
            // to be forced alongside a dose.
            return quantiteinitiale;
        }

        /// <summary>
        /// Calcul la dose suivant les valeurs passés en paramèters.
        /// </summary>
        /// <param name="quantite">Quantité qui peut être calculée si le volume est valorisée.</param>
        /// <param name="doseInitiale">Dose d'origine, utilisée si le volume est null.</param>
        /// <param name="volume"></param>
        /// <param name="coeffConversion"></param>
        /// <returns>La nouvelle dose calculée.</returns>
        public static double CalculerDose(double doseInitiale, double quantite, decimal volume, double? coeffConversion)
        {
            Nullable<double> newCoeffConversion = DeterminerCoeffConversionParDefaut(coeffConversion);

            if (volume > 0)
            {
                // Inverse of CalculerQuantite: quantity 10, coefficient 100, volume 50 gives 10 *
                // 100 / 50 = 20.
                return quantite * newCoeffConversion.Value / (double)volume;
            }
            // Volume must be strictly positive, so this never divides by zero; otherwise the
            // entered dose is kept.
            return doseInitiale;
        }
        /// <summary>
        /// Déterminer le coefficient de conversion par défaut.
        /// </summary>
        /// <param name="coeffConversion"></param>
        /// <returns></returns>
        private static double? DeterminerCoeffConversionParDefaut(double? coeffConversion)
        {
            // Null and zero both fall back to 1, so a coefficient never zeroes a result or causes
            // a division by zero.
            if (coeffConversion.HasValue == false || coeffConversion == 0)
            {
                coeffConversion = 1;
            }
            return coeffConversion;
        }

        #endregion
    }
}
