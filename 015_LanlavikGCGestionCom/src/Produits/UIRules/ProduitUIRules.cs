using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.UIEntities;

namespace Lanlavik.GC.GestionCom.Produits.UIRules
{
    public static class ProduitUIRules
    {
        /// <summary>
        /// Loads product, article, family and wine settings in that order, stopping at the first
        /// failure or missing value. Each out value stays null unless its own load and every
        /// earlier one succeeded, so callers test the last out value they need rather than the
        /// result alone.
        /// </summary>
        private static BusinessResult ChargerDonnees(Guid produitId, IObjectProvider objetModule, out Produit produit, out Article article, out VinAlc vinAlc)
        {
            BusinessResult result = new BusinessResult();
            // The out values are cleared first so that every early return leaves them defined as
            // null.
            produit = null;
            article = null;
            vinAlc = null;
            // Chargement du produit
            ProduitUIService serviceProduit = objetModule.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription);
            BusinessResult<Produit> resultProduit = serviceProduit.DonnerElement(produitId);
            result.Merge(resultProduit);
            if (!result.IsSuccess || resultProduit.Value == null)
            {
                return result;
            }
            produit = resultProduit.Value;
            // Chargement de l'article
            ArticleUIService serviceArticle = objetModule.InstanceFor<ArticleUIService>(ArticleUIService.DefaultDescription);
            // The article is looked up with the product's own Id, so a product and its article
            // share one identifier.
            BusinessResult<Article> resultArticle = serviceArticle.DonnerElement(resultProduit.Value.Id);
            result.Merge(resultArticle);
            if (!result.IsSuccess || resultArticle.Value == null)
            {
                return result;
            }
            article = resultArticle.Value;
            // Chargement de la famille
            FamArtUIService serviceFamArt = objetModule.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription);
            // A product with no family is looked up under Guid.Empty; the null check below then
            // ends the loading without an error.
            BusinessResult<FamArt> resultFamArt = serviceFamArt.DonnerElement(produit.FamPdtId ?? Guid.Empty);
            result.Merge(resultFamArt);
            // A family with no wine settings is not an error: the result stays successful and
            // vinAlc stays null.
            if (!result.IsSuccess || resultFamArt.Value == null || resultFamArt.Value.VinAlcId.IsNullOrEmpty())
            {
                return result;
            }
            // Chargement du vinAlc
            VinAlcUIService serviceVinAlc = objetModule.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription);
            BusinessResult<VinAlc> resuldVinAlc = serviceVinAlc.DonnerElement(resultFamArt.Value.VinAlcId);
            result.Merge(resuldVinAlc);
            if (!result.IsSuccess || resuldVinAlc.Value == null)
            {
                return result;
            }
            vinAlc = resuldVinAlc.Value;
            return result;
        }

        /// <summary>
        /// Détermine si le produit doit avoir un lot associé pour la sortie du stock via la commercialisation de vin.<br></br>
        /// Si ne doit pas en avoir un, un lot par défaut est calculé pour que la commercialisation de vin puisse continuer.
        /// </summary>
        /// <param name="produitId">L'identifiant du produit à tester</param>
        /// <param name="condiId">L'identifiant du conditionnement du conditionnement instantanné créé à la main par l'utilisateur, ou <c>Guid.Empty</c> s'il ne s'agit pas de ce cas</param>
        /// <param name="objetModule">Le module dans lequel sont instanciés les services</param>
        /// <returns>Le lot à affecter au contrôle de gestion de lot, ou null si le produit ne doit pas avoir de lot</returns>
        public static BusinessResult<Lot> DeterminerLotParDefautCommercialisationVinAlc(bool estNonCommercialisable, Guid produitId, Guid condiId, IObjectProvider objetModule)
        {
            // Only the module is checked; an empty produitId goes on to the product service.
            Requires.NotNull(objetModule, "objetModule");

            BusinessResult<Lot> result = new BusinessResult<Lot>();

            // Chargement des données : produit, article, vinAlc.
            Produit produit;
            VinAlc vinAlc;
            Article article;
            result.Merge(ChargerDonnees(produitId, objetModule, out produit, out article, out vinAlc));
            // A null vinAlc ends the method with a null lot, so products whose family has no wine
            // settings never get a default lot.
            if (!result.IsSuccess || vinAlc == null)
            {
                return result;
            }

            // 1. Lot par défaut défini sur l'article.
            if (!article.LotId.IsNullOrEmpty())
            {
                BusinessResult resultLot;
                // Chargement du lot associé à l'article
                result.Value = objetModule.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(article.LotId, out resultLot);
                result.Merge(resultLot);
                // A failed load returns at once, so the Commerc fallback below is not tried.
                if (!result.IsSuccess)
                {
                    return result;
                }
                if (result.Value != null)
                {
                    // Si produit non commercialisable mais lot commercialisable associé, on ignore le lot.
                    if (estNonCommercialisable && result.Value.TypeCommercialisation != StockCst.TypeCommercialisation.LotNonCommercialisable)
                    {
                        result.Value = null;
                    }
                    // Si produit commercialisable mais lot non commercialisable associé, on ignore le lot.
                    else if (!estNonCommercialisable && result.Value.TypeCommercialisation != StockCst.TypeCommercialisation.LotCommercialisable)
                    {
                        result.Value = null;
                    }
                }
            }

            // 2. Si le lot par défaut n'a pas été déterminé, test du cas Contexte Champagne avec paramétrage sur variété et millésime avec pas de vin sans IGP/AOP associé : le lot à utiliser est alors Commerc.
            // On ne rentre pas dans le cas s'il n'y a pas un conditionnement saisi à la main par l'utilisateur.
            // On ne rentre pas dans le cas pour les produits non commercialisables.
            // On ne rentre pas dans le cas si on n'est pas en technique Registre de cave (RC) soit compte soit autonome.
            if (result.Value == null && !estNonCommercialisable && !condiId.IsNullOrEmpty() && vinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.ParVariete &&
                (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
            {
                // Any errors from this lookup are merged into the result even when it fails; the
                // value is only copied on success.
                BusinessResult<Lot> resultLotCommerc = DonnerLotCommercPourContexteChampagne(condiId, produit, vinAlc, objetModule);
                result.Merge(resultLotCommerc);
                if (result.IsSuccess)
                {
                    result.Value = resultLotCommerc.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie le lot <see cref="StockCst.CodeLot_cst.Commerc"/> s'il doit être affecté au stockage du produit.
        /// </summary>
        /// <param name="condiId">Le conditionnement instantanné saisi sur le stockage</param>
        /// <param name="produit">Le produit </param>
        private static BusinessResult<Lot> DonnerLotCommercPourContexteChampagne(Guid condiId, Produit produit, VinAlc vinAlc, IObjectProvider objetModule)
        {
            // Returns a null lot with success when the tests are negative, so the caller keeps no
            // default lot.
            BusinessResult<Lot> result = new BusinessResult<Lot>();

            // Chargement de l'inao appellation
            INAOAppellation inaoAppellation = null;
            // The appellation is optional; when absent, null is passed to the test below.
            if (vinAlc.InaoAppelationId.HasValue)
            {
                BusinessResult<INAOAppellation> resultINAOAppellation = objetModule.InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(vinAlc.InaoAppelationId.Value);
                result.Merge(resultINAOAppellation);
                if (!result.IsSuccess)
                {
                    return result;
                }
                inaoAppellation = resultINAOAppellation.Value;
            }

            // Chargement du conditionnement
            ConditionnementUIService serviceCond = objetModule.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription);
            BusinessResult<Conditionnement> resultCond = serviceCond.DonnerElement(condiId);
            result.Merge(resultCond);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Test si le produit est un produit de contexte champagne, un produit de récolte parcellaire, avec un type volume possible.
            BusinessResult<bool> resultOk = ProduitRules.EstProduitContexteChampagneRCA(produit, vinAlc, inaoAppellation, true, resultCond.Value);
            result.Merge(resultOk);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Si les tests sont positifs, renvoie le lot Commerc pour initialiser le contrôle de saisie de lot.
            if (resultOk.Value)
            {
                BusinessResult resultLot;
                // The lot is found by its fixed code, not by an identifier, so it must exist under
                // that code in the data.
                result.Value = objetModule.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out resultLot);
                result.Merge(resultLot);
            }

            return result;
        }
    }
}
