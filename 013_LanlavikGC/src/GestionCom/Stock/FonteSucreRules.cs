using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles de manipulation des objets métiers.
    /// </summary>
    public static class FonteSucreRules
    {
        /// <summary>
        /// Initialiser.
        /// </summary>
        /// <param name="fonteSucre">Fonte de sucre.</param>
        public static void Initialiser(FonteSucre fonteSucre)
        {
            Requires.NotNull(fonteSucre, "fonteSucre");

            // Every call issues a new identity, so this must run only when creating a melt, never
            // when reloading one.
            fonteSucre.Id = Guid.NewGuid();
            fonteSucre.DtSysteme = DateTime.Now;
            // An empty product is attached so later code can read fonteSucre.Produit.Id without a
            // null check.
            fonteSucre.Produit = new StockProduit();
            // The derived product defaults to liqueur; the accounting entries for the liqueur
            // itself take it from the liqueur product instead.
            fonteSucre.TypeLiqueur = ParametreCst.ProduitDerive.Liqueur;
            fonteSucre.AppliOrigineSaisie = ERPApplicationEnum.GC_COMPTAMAT;
        }

        /// <summary>
        /// Initialiser détails.
        /// </summary>
        /// <param name="fonteSucreDetail">Fonte de sucre detail.</param>
        /// <param name="produitSucreId">Produit de sucre.</param>
        public static void InitialiserDetail(FonteSucreDetail fonteSucreDetail, Guid produitSucreId)
        {
            Requires.NotNull(fonteSucreDetail, "fonteSucreDetail");

            fonteSucreDetail.ProduitId = produitSucreId;
        }

        /// <summary>
        /// Contrôler fonte de sucre.
        /// </summary>
        /// <param name="fonteSucre">Fonte de sucre à contrôler.</param>
        /// <returns>Résultat métier de l'opération.</returns>
        public static BusinessResult ControlerFonteSucre(FonteSucre fonteSucre)
        {
            // All checks run and collect their errors into one result rather than stopping at the
            // first failure.
            if (fonteSucre == null)
            {
                throw new ArgumentNullException("fonteSucre");
            }

            var result = new BusinessResult();

            #region Contrôles communs
            if (fonteSucre.VolumeVinUtilise <= 0)
            {
                result.AddError(() => fonteSucre.VolumeVinUtilise, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResGestionCom.FonteSucre.VolumeVinDoitEtrePositif);
            }

            if (GuidHelper.IsNullOrEmpty(fonteSucre.ContenantOrigineId))
            {
                result.AddError(() => fonteSucre.ContenantOrigineId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.CuveOrigineObligatoire);
            }

            if (fonteSucre.VolumeFonteKgSucre <= 0)
            {
                result.AddError(() => fonteSucre.VolumeFonteKgSucre, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResGestionCom.FonteSucre.QuantiteFonteKgSucreObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(fonteSucre.ContenantDestinationId))
            {
                result.AddError(() => fonteSucre.ContenantDestinationId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.CuveDestinationObligatoire);
            }

            // Details must not be null; an empty list is reported as a business error, but a null
            // list throws.
            if (fonteSucre.Details.Count == 0)
            {
                result.AddError(() => fonteSucre.Details, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.ListeLotProduitAdditionnelObligatoire);
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Contrôler le détail de fonte de sucre.
        /// </summary>
        /// <param name="details">Fonte de sucre détail à contrôler.</param>
        /// <param name="estLotObligatoire">Est le lot obligatoire.</param>
        /// <returns>Résultat métier de l'opération.</returns>
        public static BusinessResult ControlerFonteSucreDetail(FonteSucreDetail details, bool estLotObligatoire)
        {
            // Details must not be null; unlike the header check, this method does not guard
            // against null.
            var result = new BusinessResult();

            #region Contrôles communs
            if (GuidHelper.IsNullOrEmpty(details.ProduitId))
            {
                result.AddError(() => details.ProduitId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.SucreObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(details.DepotId))
            {
                result.AddError(() => details.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.DepotObligatoire);
            }

            if (details.Quantite <= 0)
            {
                result.AddError(() => details.Quantite, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.QuantiteSucreObligatoire);
            }

            // The lot is required only when the caller says so; otherwise an empty LotId is
            // accepted.
            if (estLotObligatoire && GuidHelper.IsNullOrEmpty(details.LotId))
            {
                result.AddError(() => details.LotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.FonteSucre.LotObligatoire);
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Calculer prix de revient.
        /// </summary>
        /// <param name="pmpaProduit">Pmpa produit.</param>
        /// <param name="volumeProduit">Volume produit.</param>
        /// <param name="details">Détails de la fonte de sucre.</param>
        /// <param name="volumeFonteKgSucre">Volume fonte kg de sucre.</param>
        /// <returns>Prix de revient.</returns>
        public static decimal CalculerPrixDeRevient(double pmpaProduit, decimal volumeProduit, List<FonteSucreDetail> details, decimal volumeFonteKgSucre)
        {
            // Weighted average of wine cost and sugar cost over total volume: (volumeProduit ×
            // pmpaProduit + Σ qty × PMPA) / (volumeProduit + Σ qty × volumeFonteKgSucre).
            decimal prixRevientTotalSucre = 0;
            decimal nbrTotalKgSucre = 0;

            if (details!= null)
            {
                foreach (FonteSucreDetail d in details)
                {
                    // A detail with no PMPA counts as zero cost but still adds to the volume,
                    // which lowers the average.
                    prixRevientTotalSucre += d.Quantite * Convert.ToDecimal(d.PMPADetail.GetValueOrDefault());
                    // Each kg of sugar is converted into litres of liqueur by the melt factor,
                    // e.g. 100 kg × 0.6 = 60 L.
                    nbrTotalKgSucre += d.Quantite * volumeFonteKgSucre; 
                }
            }

            // Example: 1000 L at 2, plus 100 kg at 1 with factor 0.6, gives (2000 + 100) / 1060 ≈
            // 1.98. A zero denominator throws DivideByZeroException.
            return ((volumeProduit * Convert.ToDecimal(pmpaProduit)) + prixRevientTotalSucre) / (volumeProduit + nbrTotalKgSucre);
        }

        /// <summary>
        /// Calculer volume total.
        /// </summary>
        /// <param name="kgSucreTotal">Kg sucre total.</param>
        /// <param name="quantiteFonteKgSucre">Quantitée fonte kg de sucre.</param>
        /// <returns>Volume total.</returns>
        public static decimal? CalculerVolumeTotal(decimal? kgSucreTotal, decimal? quantiteFonteKgSucre)
        {
            if (!kgSucreTotal.HasValue)
            {
                throw new ArgumentNullException("kgSucreTotal");
            }

            if (!quantiteFonteKgSucre.HasValue)
            {
                throw new ArgumentNullException("quantiteFonteKgSucre");
            }

            // Volume contributed by the sugar: kg × melt factor, e.g. 100 kg × 0.6 = 60.
            return kgSucreTotal * quantiteFonteKgSucre;
        }

        /// <summary>
        /// Calculer densité.
        /// </summary>
        /// <param name="kgSucreTotal">Nombre total kg de sucre.</param>
        /// <param name="volumeLiqueurObtenue">Volume liqueur obtenue.</param>
        /// <returns>Densité.</returns>
        public static decimal? CalculerDensite(decimal? kgSucreTotal, decimal? volumeLiqueurObtenue)
        {
            const int g = 1000; // pour avoir le volume en gramme

            if (!kgSucreTotal.HasValue)
            {
                throw new ArgumentNullException("kgSucreTotal");
            }

            if (!volumeLiqueurObtenue.HasValue)
            {
                throw new ArgumentNullException("volumeLiqueurObtenue");
            }

            // Grams of sugar per unit of liqueur volume, e.g. 100 kg × 1000 / 1060 ≈ 94.3. A zero
            // volume throws.
            return (kgSucreTotal * g) / volumeLiqueurObtenue;
        }

        /// <summary>
        /// Calculer le volume de liqueur.
        /// </summary>
        /// <param name="volumeVinUtilise">Volume du vin utilisé.</param>
        /// <param name="volumeTotal">Volume du liquide.</param>
        /// <returns>Volume de liqueur.</returns>
        public static decimal? CalculerVolumeLiqueur(decimal volumeVinUtilise, decimal? volumeTotal)
        {
            if (!volumeTotal.HasValue)
            {
                throw new ArgumentNullException("volumeTotal");
            }

            // Liqueur volume is the wine used plus the sugar volume, e.g. 1000 + 60 = 1060.
            return volumeVinUtilise + volumeTotal;
        }
    }
}
