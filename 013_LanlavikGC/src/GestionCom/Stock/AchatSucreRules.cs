/*
 * Validates a sugar purchase before it is turned into movements. ControlerProduit is the entry
 * point when the product is known. A null product yields only the missing-article error. Otherwise
 * it runs ControlerEntiteAchatSucre with the product's lot flag and merges its errors.
 * CalculUniteStock stands apart and maps a product to the label of its stock unit.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Cuverie.Parametres;

using CO = Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Rules.Localisation;
using Lanlavik.GC.ComptaMat.Rules.MvtComptaMat;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Data.EnumTypes;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ResourceInterfaces;
using Lanlavik.GC.ComptaMat.AccessInterfaces;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Class AchatSucreRules
	/// </summary>
	public static class AchatSucreRules 
	{
        /// <summary>
        /// Méthode ControlerEntiteAchatSucre -> contrôle l'entité d'un achat de sucre
        /// </summary>
        /// <param name="achatSucreAControler">l'entité achat à contrôler</param>
        /// <param name="indicationLot">indique si le produit gère les lots</param>
        /// <returns>le résultat</returns>
        public static BusinessResult ControlerEntiteAchatSucre(AchatSucre achatSucreAControler, bool indicationLot)
        {
            // A new result is created for each call and filled by the checks below; a valid
            // purchase returns it with no errors.
            BusinessResult businessResult = new BusinessResult();

            // Each check runs whether or not earlier ones failed, so several errors can come back
            // together for one purchase.
            if (achatSucreAControler.DepotId.IsNullOrEmpty())
            {
                businessResult.AddError(() => achatSucreAControler.DepotId, GestionCom.BusinessErrorKindsGestionCom.Depot.DepotObligatoire, GestionCom.BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
            if (achatSucreAControler.SocieteId.IsNullOrEmpty())
            {
                businessResult.AddError(() => achatSucreAControler.SocieteId, Common.BusinessErrorKindsCommon.Societe.SocieteObligatoire, Common.BusinessErrorResCommon.Societe.SocieteObligatoire);
            }
            // Zero is rejected as well as negatives: a quantity of 0 and a quantity of -3 both add
            // QtNegativeOuZero.
            if (achatSucreAControler.Quantite <= 0)
            {
                businessResult.AddError(() => achatSucreAControler.Quantite, GestionCom.BusinessErrorKindsGestionCom.AchatSucre.QtNegativeOuZero, GestionCom.BusinessErrorResGestionCom.AchatSucre.QtNegativeOuZero);
            }
            if (achatSucreAControler.ProduitId.IsNullOrEmpty())
            {
                businessResult.AddError(() => achatSucreAControler.ProduitId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.ArticleObligatoire);
            }

            // The lot is required only when the product manages lots; with indicationLot false, an
            // empty LotId passes.
            if (indicationLot && achatSucreAControler.LotId.IsNullOrEmpty())
            {
                businessResult.AddError(() => achatSucreAControler.LotId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.LotObligatoire);
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode CalculUniteStock -> retourne l'unité de stock
        /// </summary>
        /// <param name="produitAdditionnel">produit dont on cherche l'unité de stock</param>
        /// <param name="unitesStockCuve">liste des unités de stock cuve</param>
        /// <returns>l'unité de stock correspondante au produit</returns>
        public static string CalculUniteStock(PdtAdditionnel produitAdditionnel, IEnumerable<UniteStock> unitesStockCuve)
        {
            // A product with no Id returns an empty label without looking at the unit list.
            if (!produitAdditionnel.Id.IsNullOrEmpty())
            {
                // Matches the unit by exact, case-sensitive Id. A matching unit must exist in
                // unitesStockCuve, since First throws when none does.
                return unitesStockCuve
                    .Where(uniteStockCuve => string.Equals(uniteStockCuve.Id, produitAdditionnel.UniteStockId, StringComparison.Ordinal))
                    .Select(uniteStockCuve => uniteStockCuve.Libelle)
                    .First();
            }

            return string.Empty;
        }

        /// <summary>
        /// Controle le produit associé à l'achat.
        /// </summary>
        /// <param name="achatSucre">l'entité en cours de controle</param>
        /// <param name="produit">le produit en cours de controle</param>
        /// <returns>le businessResult</returns>
        public static BusinessResult ControlerProduit(AchatSucre achatSucre, Produit produit)
        {
            BusinessResult businessResult = new BusinessResult();

            // With no product the lot flag is unknown, so the entity checks are skipped and only
            // the missing-article error is reported.
            if (produit == null)
            {
                businessResult.AddError(() => achatSucre.ProduitId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.ArticleObligatoire);
            }
            else
            {
                // The product's IndicationLot decides whether LotId is mandatory in the entity
                // checks.
                BusinessResult businessLocal = ControlerEntiteAchatSucre(achatSucre, produit.IndicationLot);
                businessResult.Merge(businessLocal);
            }

            return businessResult;
        }
    }
}
