namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;

    /// <summary>
    /// Règles métiers associées aux entités de la classe ParamStock.
    /// </summary>
    public static class ParamStockRules
    {
        /// <summary>
        /// Contrôle de l'ensemble des Liv Vente capsule dans les produits.
        /// </summary>
        /// <param name="existeCapsuleLotASaisir">Drapeau permettant de savoir si l'on a un produit avec liv Vente capsule qui a lot à saisir.</param>
        /// <param name="gestionErreur">La gestion des erreurs métier.</param>
        public static void ControlerLivVteCapsule(bool existeCapsuleLotASaisir, BusinessResult gestionErreur)
        {
            if (existeCapsuleLotASaisir)
            {
                gestionErreur.Violations.Add(
                    BusinessErrorKindsGestionCom.ParamStock.LivVenteCapsuleExiste, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.LivVenteCapsuleExiste);
            }
        }

        /// <summary>
        /// Contrôle de l'Ensemble des règlements de capsules existants.
        /// </summary>
        /// <param name="existePaiementAppoCapsule">Drapeau permettant de savoir si l'on a un paiement appo capsule dans la commande vente.</param>
        /// <param name="gestionErreur">La gestion des erreurs métier.</param>
        public static void ControlerDistinguerStockPhyBtFisca(bool existePaiementAppoCapsule, BusinessResult gestionErreur)
        {
            if (existePaiementAppoCapsule)
            {
                gestionErreur.Violations.Add(
                BusinessErrorKindsGestionCom.ParamStock.StockPhyBtParFiscaAppo, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.StockPhyBtParFiscaAppo);
            }
        }

        /// <summary>
        /// Contrôle de la cohérence entre la Distinction Stk Phy Btle par le Fisca et le mode de Valorisation des stocks
        /// dans les familles (Marge sur prix de revient d'achat).
        /// </summary>
        /// <param name="paramCalculMargeSurPMPA">Drapeau permettant de savoir si l'on a un produit avec un mode de Valorisation des stocks : Marge sur prix de revient d'achat (PMPA).</param>
        /// <param name="gestionErreur">La gestion des erreurs métier.</param>
        public static void ControlerCoherenceValorisationStock(bool paramCalculMargeSurPMPA, BusinessResult gestionErreur)
        {
            if (paramCalculMargeSurPMPA)
            {
                gestionErreur.Violations.Add(
                BusinessErrorKindsGestionCom.ParamStock.IncoherenceValorisationStock, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.IncoherenceValorisationStock);
            }
        }

        /// <summary>
        /// Vérifier la cohérence entre la gestion des tire et boucher
        /// avec la saisie du VinAlc de famille et la gestion au niveau des produits.
        /// </summary>
        /// <param name="GestStockTireBou">Drapeau permettant de savoir si l'option "Gestion du stock des tire-bouchés et des tête de cuvées" est cochée.</param>
        /// <param name="autoStockVinCondiCuvee">Drapeau permettant de savoir si l'option "Gestion du stock des tire-bouchés et des tête de cuvées" est cochée.</param>
        /// <param name="utilArtGererStockTirBou">Si produit tête de cuvée.</param>
        /// <param name="gestionErreur">Résultat d'exécution de la méthode.</param>
        public static void ControlerGestionTireBouche(bool GestStockTireBou, bool autoStockVinCondiCuvee, bool utilArtGererStockTirBou, BusinessResult gestionErreur)
        {
            if (GestStockTireBou)
            {
                // With the option on, exactly one of the two sub-options must be set: both set, or
                // neither set, is an error.
                if ((autoStockVinCondiCuvee && utilArtGererStockTirBou) || (!autoStockVinCondiCuvee && !utilArtGererStockTirBou))
                {
                    gestionErreur.Violations.Add(
                        BusinessErrorKindsGestionCom.ParamStock.GestionTirBouIncorrecte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.GestionTirBouIncorrecte);
                }
            }
            else
            {
                // With the option off, both sub-options must also be off.
                if (autoStockVinCondiCuvee || utilArtGererStockTirBou)
                {
                    gestionErreur.Violations.Add(
                        BusinessErrorKindsGestionCom.ParamStock.GestionTirBouIncorrecte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.GestionTirBouIncorrecte);
                }
            }
        }

        /// <summary>
        /// Contrôle de la gestion tie et bouche au niveau de la famille.
        /// Car les paramétres généraux peuvent être changés suite à une migration, ou une reprise de base externe.
        /// </summary>
        /// <param name="paramStock">Les paramètres de gestion de stock.</param>
        /// <returns>Drapeau avec la valeur de la gestion tie et bouche étendue à la famille.</returns>
        public static bool EstGestionTireBoucheSurFamille(ParamStock paramStock)
        {
            Lanlavik.Requires.NotNull(paramStock, "paramStock");

            // Family-level handling means the option is on, automatic vat stock is on, and
            // per-product handling is off, the only valid combination that doesn't rely on
            // products.
            return paramStock.GestStockTirBou && paramStock.AutoStockVinCondiCuvee && !paramStock.UtilArtGererStockTirBou;
        }

        /// <summary>
        /// Initialise les paramètres d'impression par défaut.
        /// </summary>
        /// <param name="paramEditionSimpl">Entité Param Edition Simplifié.</param>
        /// <param name="estLogicielCuve">Drapeau permettant de savoir si le logiciel est la cuverie.</param>
        public static void InitialiserParamEditionSimpl(ParamEditionSimpl paramEditionSimpl, bool estLogicielCuve)
        {
            // Both profiles value at purchase price, show hidden products, hide zero-stock
            // products and hidden families, and select products without movements; the cellar
            // profile adds depot breaks, product and lot detail, and both labels for products and
            // depots.
            if (estLogicielCuve)
            {
                paramEditionSimpl.ChoixLibArticles = StockCst.ChoixLibelleEditionEnum.CommercialEtTechnique;
                paramEditionSimpl.ChoixLibDepots = StockCst.ChoixLibelleEditionEnum.CommercialEtTechnique;
                paramEditionSimpl.AfficherArtNonVisibles = true;
                paramEditionSimpl.AfficherArtStockFinZero = false;
                paramEditionSimpl.AfficherFamNonVisibles = false;
                paramEditionSimpl.RuptureDepot = true;
                paramEditionSimpl.ChoixValorisation = StockCst.ValorisationEnum.Achat;
                paramEditionSimpl.DetailArticle = true;
                paramEditionSimpl.DetailLot = true;
                paramEditionSimpl.SelectionArtNonMvt = true;
                paramEditionSimpl.UniteTotalisation = StockCst.VolAExprimerEnum.UniteStock;
            }
            else
            {
                paramEditionSimpl.ChoixLibArticles = StockCst.ChoixLibelleEditionEnum.Commercial;
                paramEditionSimpl.ChoixLibDepots = StockCst.ChoixLibelleEditionEnum.Technique;
                paramEditionSimpl.AfficherArtNonVisibles = true;
                paramEditionSimpl.AfficherArtStockFinZero = false;
                paramEditionSimpl.AfficherFamNonVisibles = false;
                paramEditionSimpl.RuptureDepot = false;
                paramEditionSimpl.ChoixValorisation = StockCst.ValorisationEnum.Achat;
                paramEditionSimpl.DetailArticle = false;
                paramEditionSimpl.DetailLot = false;
                paramEditionSimpl.SelectionArtNonMvt = true;
                paramEditionSimpl.UniteTotalisation = StockCst.VolAExprimerEnum.UniteStock;
            }
        }
    }
}
