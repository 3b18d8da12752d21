/*
 * Rules for MisesBtProduitAdditionnel entries: two lookups that give a default depot or lot, and
 * two checks. They all read data through IMisesBtProduitAdditionnelRulesDataProvider and report
 * through BusinessResult. Each provider result is merged into the returned result so its errors
 * are passed on. Later lookups run only while the merged result is still a success.
 */
using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe regroupant toutes les méthodes de règles relatives à l'entité <see cref="MisesBtProduitAdditionnel"/>.
    /// </summary>
    public static class MisesBtProduitAdditionnelRules
    {
        /// <summary>
        /// Renvoi le dépot d'oeno à partir de l'id produit additionnel.
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="dataProvider"></param>
        /// <param name="entrepriseFacturanteId"></param>
        /// <returns></returns>
        public static BusinessResult<Guid?> DonnerDepotParDefautDepuisProduitAdditionnelId(Guid produitId, IMisesBtProduitAdditionnelRulesDataProvider dataProvider, Guid entrepriseFacturanteId)
        {
            // Value stays null when the product id is empty or the product is not found. It also
            // stays null when the product is not lot-managed, or when the depot lookup fails or
            // returns null.
            BusinessResult<Guid?> brRetour = new BusinessResult<Guid?>();

            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                BusinessResult<Produit> brProduit = dataProvider.DonnerProduit(produitId);
                brRetour.Merge(brProduit);

                // The negated test means: the product exists and GestionStockLot is true.
                if (brRetour.IsSuccess && !((brProduit.Value == null) || !brProduit.Value.GestionStockLot))
                {
                    // The depot comes only from the billing company and does not depend on the
                    // product.
                    BusinessResult<Guid?> brDepot = dataProvider.DonnerDepotDefautOeno(entrepriseFacturanteId);
                    brRetour.Merge(brDepot);

                    if (brRetour.IsSuccess && (brDepot.Value != null))
                    {
                        brRetour.Value = brDepot.Value;
                    }
                }
            }
            
            return brRetour;
        }

        /// <summary>
        /// Revnvoi le lotId associé à un produit additionnel.
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static BusinessResult<Guid?> DonnerLotIdParDefautPourProduitAdditionnelId(Guid produitId, IMisesBtProduitAdditionnelRulesDataProvider dataProvider)
        {
            #region Code requires

            // produitId is not checked and goes straight to the article lookup.
            Requires.NotNull(dataProvider, nameof(dataProvider));

            #endregion

            BusinessResult<Guid?> brRetour = new BusinessResult<Guid?>();
            BusinessResult<Article> brArticle = dataProvider.DonnerArticle(produitId);
            brRetour.Merge(brArticle);
            // Only the article result's own success is tested here. A null or empty LotId leaves
            // Value null.
            if (brArticle.IsSuccess && brArticle.Value != null)
            {
                if (!GuidHelper.IsNullOrEmpty(brArticle.Value.LotId))
                {
                    brRetour.Value = brArticle.Value.LotId;
                }
            }
            return brRetour;
        }

        /// <summary>
        /// Vérifier une entité <see cref="MisesBtProduitAdditionnel"/>
        /// </summary>
        /// <param name="entiteAVerifier">entité à vérifier</param>
        /// <param name="dataProvider">provider d'accès aux données</param>
        /// <param name="lot">lot associé à l'entité</param>
        /// <returns>résultat</returns>
        public static BusinessResult VerifierProduitAdditionnel(MisesBtProduitAdditionnel entiteAVerifier, IMisesBtProduitAdditionnelRulesDataProvider dataProvider, Lot lot)
        {
            // The checks do not stop at the first failure. One call can return several errors,
            // each tied to its property.
            BusinessResult brRetour = new BusinessResult();

            #region Vérifications produit et dépot

            // A missing product records an error and skips the product lookup, so the depot and
            // lot rules are not applied.
            if (GuidHelper.IsNullOrEmpty(entiteAVerifier.ProduitAdditionnelId))
            {
                brRetour.AddError(() => entiteAVerifier.ProduitAdditionnelId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Cuverie.BusinessErrorResCuverie.MvtDetails.ProduitObligatoire);
            }
            else
            {
                BusinessResult<Produit> brProduit = dataProvider.DonnerProduit(entiteAVerifier.ProduitAdditionnelId);
                brRetour.Merge(brProduit);

                // A lot-managed product requires a depot, and a product with IndicationLot
                // requires a lot. The two rules are checked one after the other.
                if (brRetour.IsSuccess && (brProduit.Value != null))
                {
                    if (brProduit.Value.GestionStockLot && GuidHelper.IsNullOrEmpty(entiteAVerifier.DepotId))
                    {
                        brRetour.AddError(() => entiteAVerifier.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Cuverie.BusinessErrorResCuverie.Interventions.DepotObligatoire);
                    }

                    if (brProduit.Value.IndicationLot && GuidHelper.IsNullOrEmpty(entiteAVerifier.LotId))
                    {
                        brRetour.AddError(() => entiteAVerifier.LotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Cuverie.BusinessErrorResCuverie.Interventions.LotObligatoire);
                    }
                }
            }

            #endregion

            #region Vérification - Volume non à zéro

            // Only a volume of exactly 0 is rejected here. Negative volumes pass this check.
            if (entiteAVerifier.Volume == 0)
            {
                brRetour.AddError(() => entiteAVerifier.Volume, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }

            #endregion

            #region Vérification - Id Lot valeur standard

            // The lot is passed in separately, and a null lot skips this check. Any lot whose type
            // is not Standard is rejected, and the error is attached to LotId.
            if ((lot != null) && (lot.TypeCommercialisation != StockCst.TypeCommercialisation.Standard))
            {
                brRetour.AddError(() => entiteAVerifier.LotId, BusinessErrorKindsGestionCom.Lot.LotStandardObligatoire, BusinessErrorResGestionCom.Lot.LotStandardObligatoire);
            }

            #endregion

            return brRetour;
        }

        /// <summary>
        /// Vérifier une entité <see cref="MisesBtProduitAdditionnel"/> sur projet de gestion de stock
        /// </summary>
        /// <param name="entiteAVerifier">entité à vérifier</param>
        /// <param name="entrepriseId">id entreprise</param>
        /// <param name="dataProvider">provider d'accès aux données</param>
        /// <returns>résultat</returns>
        public static BusinessResult VerifierProduitAdditionnel_GestionStock(MisesBtProduitAdditionnel entiteAVerifier, Guid? entrepriseId, String nomProprieteVol, IMisesBtProduitAdditionnelRulesDataProvider dataProvider)
        {
            #region Code requires

            Requires.NotNull(dataProvider, nameof(dataProvider));
            Requires.NotNull(entiteAVerifier, nameof(entiteAVerifier));

            #endregion

            BusinessResult brRetour = new BusinessResult();

            // Errors from the article lookup are merged first. The stock check then runs only if
            // they leave the result a success.
            BusinessResult<Article> brArticle = dataProvider.DonnerArticle(entiteAVerifier.ProduitAdditionnelId);
            brRetour.Merge(brArticle);

            // Without a depot no stock is read and no stock check is done.
            if (brRetour.IsSuccess && !GuidHelper.IsNullOrEmpty(entiteAVerifier.DepotId))
            {
                BusinessResult<Stock> brStock = dataProvider.DonnerStock(entiteAVerifier, entrepriseId);
                brRetour.Merge(brStock);

                if (brStock.IsSuccess && (brStock.Value != null))
                {
                    // The volume is passed both as a double and as it is, against the physical
                    // quantity in stock. nomProprieteVol names both properties in the messages. A
                    // null stock skips the check, and a null article is passed on unchanged.
                    brRetour.Merge(StockRules.VerifierStockArticle(Convert.ToDouble(entiteAVerifier.Volume), entiteAVerifier.Volume, entiteAVerifier, brStock.Value.QtPhysique, null, brArticle.Value, nomProprieteVol, nomProprieteVol));
                }
            }

            return brRetour;
        }
    }
}
