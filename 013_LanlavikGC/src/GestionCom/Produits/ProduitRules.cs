#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules.Internal;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations;
using CommonCst = Lanlavik.GC.Common.CommonCst;
using ParametreRules = Lanlavik.GC.ComptaMat.Parametre.ParametreRules;
using Lanlavik.GC.Common.Rules;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Static business rules on products: type classification, lookup by barcode or code, storage
    /// unit of derived products, checks before saving a vat product, and resolution of the Vin/Alc
    /// through caller-supplied accessors.
    /// </summary>
    public static class ProduitRules
    {
        /// <summary>
        /// Convertie un Article en Produit pour le produit de transformation d'une fiche de transformation
        /// </summary>
        /// <param name="articleATransformer"></param>
        /// <returns></returns>
        public static Produit ArticleVersProduitTransformation(Article articleATransformer)
        {
            // Only code, short label and product id are copied; every other property of the
            // returned Produit stays at its default value.
            return new Produit
            {
                Code = articleATransformer.Code,
                LibCourt = articleATransformer.LibCourt,
                Id = articleATransformer.ProduitId
            };
        }

        /// <summary>
        /// Permet de rechercher un produit en fonction de la chaine de recherche saisie par l'utilisateur sur la liste des produits et renvoi le produit concerné
        /// </summary>
        /// <param name="produits">Liste des produits permettant de parcourir cette dernière à la recherche du produit concerné</param>
        /// <param name="recherche">Chaine de recherche, celle-ci sert de comparateur afin de savoir si le produit parcouru correspond à la recherche</param>
        /// <param name="businessResult">Business result, ce dernier contient les résultats sur la fonction.</param>
        /// <returns>Le produit trouvé sur le critère de recherche sinon retourne null</returns>
        public static Produit RechercherProduitSuivantRecherche(IEnumerable<Produit> produits,
            string recherche,
            out BusinessResult businessResult)
        {
            // The result is always a new BusinessResult with no error added here; "not found" is
            // shown only by a null return.
            businessResult = new BusinessResult();

            List<Produit> produitsList;

            Produit produitServ
                = null;

            // Reuses the caller's list when it already is one, so the lookups do not copy it; a
            // null sequence makes ToList throw before the null test below.
            if (produits is List<Produit>)
            {
                produitsList = (List<Produit>)produits;
            }
            else
            {
                produitsList = produits.ToList();
            }

            // An empty list skips every lookup and falls through to return null.
            if (produitsList != null && produitsList.Count > 0)
            {
                // Barcode is tried first, then short code, then code: if a string matches one
                // product's barcode and another's code, the barcode match wins. Within each step
                // Find returns the first match in list order.
                produitServ
                    = produitsList.Find(
                        p => !string.IsNullOrEmpty(p.CodeBarre) && p.CodeBarre.Equals(recherche, StringComparison.OrdinalIgnoreCase)
                    );

                if (produitServ != null)
                {
                    return produitServ;
                }

                produitServ = produitsList.Find(
                    p => !string.IsNullOrEmpty(p.CodeCourt) && p.CodeCourt.Equals(recherche, StringComparison.OrdinalIgnoreCase)
                );

                if (produitServ != null)
                {
                    return produitServ;
                }

                produitServ = produitsList.Find(
                    p => !string.IsNullOrEmpty(p.Code) && p.Code.Equals(recherche, StringComparison.OrdinalIgnoreCase)
                );

                return produitServ;
            }

            return produitServ;
        }

        /// <summary>
        /// Indique si le produit est commercialisable ou non commercialisable
        /// </summary>
        /// <param name="produit">Produit</param>
        /// <returns>True si le produit est commercialisable ou non, False sinon</returns>
        public static bool EstProduitCommercial(Produit produit)
        {
            // Wider than EstProduitCommercialisable: capsules, packaging, wrapping and pallets
            // also count as commercial. The ProduitBase overload below must keep the same six
            // types.
            if (produit.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE
                || produit.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE
                || produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE
                || produit.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT
                || produit.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE
                || produit.TypeProduitId == ProduitCst.TypeProduit.PALETTE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indique si le produit est commercialisable ou non commercialisable
        /// </summary>
        /// <param name="produitBase">ProduitBase</param>
        /// <returns>True si le produit est commercialisable ou non, False sinon</returns>
        public static bool EstProduitCommercial(ProduitBase produitBase)
        {
            // Same six types as the Produit overload; keep both lists in step.
            if (produitBase.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE
                || produitBase.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE
                || produitBase.TypeProduitId == ProduitCst.TypeProduit.CAPSULE
                || produitBase.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT
                || produitBase.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE
                || produitBase.TypeProduitId == ProduitCst.TypeProduit.PALETTE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indique si le produit est commercialisable ou non
        /// </summary>
        /// <param name="produit">Produit</param>
        /// <returns>True si le produit est commercialisable, False sinon</returns>
        public static bool EstProduitCommercialisable(Produit produit)
        {
            // Only the two commercialisable types; capsules, packaging and pallets return false
            // here, unlike EstProduitCommercial.
            if (produit.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE
                || produit.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Permet de renvoyer le code de l'unité de stockage du produit dérivé selon le code du produit dérivé saisi
        /// </summary>
        /// <param name="codeProduitDerive">Code produit dérivé</param>
        /// <returns>Code de l'unité de stock</returns>
        public static string RenvoyerUniteStockProduitDerive(string codeProduitDerive)
        {
            // Any code outside the six listed derived products yields an empty string, not null.
            string uniteStockProduit = string.Empty;

            // Case-insensitive match; a null code matches none of the constants and gives the
            // empty string.
            if (string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.DRAR, StringComparison.OrdinalIgnoreCase)
                || string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.DRAB, StringComparison.OrdinalIgnoreCase)
                || string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.LIES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.MCR, StringComparison.OrdinalIgnoreCase)
                || string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.REBECHES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(codeProduitDerive, ProduitCst.CodeProduitCst.SUCRE, StringComparison.OrdinalIgnoreCase))
            {
                uniteStockProduit = StockCst.UniteStockCode.Quantite;
            }

            return uniteStockProduit;
        }

        /// <summary>
        /// Renvoi true si le produit passé en paramètre est un produit de type VIN/ALCOOL LIBRE
        /// </summary>
        /// <param name="produit">Produit pour lequel on veut connaître le type de produit.</param>
        /// <returns>True si le produit passé en paramètre est un produit de type VIN/ALCOOL LIBRE</returns>
        public static bool EstProduitVinAlcoolVrac(Produit produit)
        {
            // A null product gives false.
            bool estProduitVinAlcoolVrac
                = produit != null
                  && produit.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;

            return estProduitVinAlcoolVrac;
        }

        /// <summary>
        /// Renvoi true si le produit passé en paramètre est du type VIN/ALCOOL NON VRAC
        /// </summary>
        /// <param name="produit">Produit pour lequel on veut connaître le type de produit.</param>
        /// <returns>True si le produit passé en paramètre n'est pas un produit de type VIN/ALCOOL VRAC</returns>
        public static bool EstProduitVinAlcoolNonVrac(Produit produit)
        {
            // A null product also gives false here, so this is not the negation of
            // EstProduitVinAlcoolVrac: for null both methods return false.
            bool estProduitVinAlcoolVrac
                = produit != null
                  && produit.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;

            return estProduitVinAlcoolVrac;
        }

        /// <summary>
        /// Effectue les controles spécifique pour un bien CUVERIE.
        /// </summary>
        /// <param name="produit">Produit de base à enregistrer</param>
        /// <param name="produitEnregistreEnBase">Produit en base pour comparaison</param>
        /// <param name="stockProduit">Stock du produit au moment de la modification</param>
        /// <returns>Le résultat du ou des contrôles</returns>
        public static BusinessResult ControlerProduitsCuve(ProduitBase produit, Produit produitEnregistreEnBase, double? stockProduit)
        {
            BusinessResult businessResult = new BusinessResult();

            // A product with a non-zero stock cannot be made unusable; a null stock counts as no
            // stock.
            if (produit.EstInutilisable && stockProduit.HasValue && stockProduit.Value != 0)
            {
                businessResult.AddError(() => produit.EstInutilisable,
                    BusinessErrorKindsGestionCom.Produit.ProduitPossedantStock,
                        BusinessErrorResGestionCom.Produit.ProduitPossedantStock);
            }

            // Changing to a different non-null stock unit is refused once the saved product has a
            // unit and stock is non-zero. produitEnregistreEnBase must not be null when
            // UniteStockId is set.
            if ((produit.UniteStockId != null && produit.UniteStockId != produitEnregistreEnBase.UniteStockId)
                && !produitEnregistreEnBase.UniteStockId.IsNullOrEmpty()
                && stockProduit.HasValue
                && stockProduit.Value != 0)
            {
                businessResult.AddError(() => produit.UniteStockId,
                    BusinessErrorKindsGestionCom.Produit.ProduitUtilise,
                        BusinessErrorResGestionCom.Produit.ProduitUtilise);
            }

            // Clearing the stock unit (new value null) while stock remains gives a distinct error;
            // it is only checked when no earlier error was added.
            if (businessResult.IsSuccess
                && (produit.UniteStockId == null && produit.UniteStockId != produitEnregistreEnBase.UniteStockId)
                && !produitEnregistreEnBase.UniteStockId.IsNullOrEmpty()
                && stockProduit.HasValue
                && stockProduit.Value != 0)
            {
                businessResult.AddError(() => produit.UniteStockId,
                    BusinessErrorKindsGestionCom.Produit.ProduitStockGestion,
                        BusinessErrorResGestionCom.Produit.ProduitStockGestion);
            }

            // A dry-goods product holding stock must keep a stock unit; like the previous check,
            // it only runs while the result is still a success.
            if (businessResult.IsSuccess
                && produit.TypeProduitId == ProduitCst.TypeProduit.MATIERE_SECHE
                && stockProduit.HasValue
                && stockProduit.Value != 0
                && produit.UniteStockId.IsNullOrEmpty())
            {
                businessResult.AddError(() => produit,
                    BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        Cuverie.BusinessErrorResCuverie.ErreursCommunesCV.GestionStockObligatoire);
            }

            return businessResult;
        }

        /// <summary>
        /// Indique si le produit est soumis à l'obligation de lot
        /// </summary>
        /// <param name="produit">Article dont on veut connaître le traitement</param>
        /// <returns>True si traitement</returns>
        public static bool EstLotObligatoire(Produit produit)
        {
            // Either flag alone makes the lot mandatory.
            return produit.IndicationLot
                   || produit.GestionStockLot;
        }

        /// <summary>
        /// Retourne le type de conditionnement pour la fonctionnalité Echange de bouteilles
        /// </summary>
        /// <param name="conditionnement">Entité conditionnement</param>
        /// <returns>le type de conditionnement avec la valeur BagInBox, Bouteille ou Vrac</returns>
        public static TypeConditionnementEnum DonnerTypeConditionnement(Conditionnement conditionnement)
        {
            // Only packaging held in bond (Loge) can be BagInBox; a non-Loge packaging returns Vrac
            // even if EstBib is set.
            if (conditionnement.Loge)
            {
                if (conditionnement.EstBib)
                {
                    return TypeConditionnementEnum.BagInBox;
                }

                return TypeConditionnementEnum.Bouteille;
            }

            return TypeConditionnementEnum.Vrac;
        }

        /// <summary>
        /// Indique si le produit est dans le contexte de gestion Cahier de Fabrication Champagne.
        /// Cette méthode renvoie false si le produit, le Vin/Alc ou le conditionnement ne sont pas renseignés.
        /// </summary>
        /// <param name="produit">Produit.</param>
        /// <param name="vinAlc">Vin/alcool.</param>
        /// <param name="inaoAppellation">AOP d'un Vin/alc.</param>
        /// <param name="estConcerneModuleRegistreDeCaveActif">Indique si le module RCA est actif.</param>
        /// <param name="condi"> Le conditionnement.</param>
        /// <returns>True si le produit est dans le contexte Cahier de Fabrication Champagne, False sinon ou si le produit,
        /// le vin/alcool ou le conditionnement ne sont pas renseignés.
        /// </returns>
        public static BusinessResult<bool> EstProduitContexteChampagneRCA(Produit produit, VinAlc vinAlc, INAOAppellation inaoAppellation, bool estConcerneModuleRegistreDeCaveActif, Conditionnement condi)
        {
            BusinessResult<bool> businessResult = new BusinessResult<bool>();

            // Missing product, Vin/Alc or packaging, or packaging not Loge, leaves Value at its
            // default false with no error.
            if (produit != null && vinAlc != null && condi != null && condi.Loge)
            {
                // The lookups passed in ignore their argument and hand back the objects already
                // given, so no extra loading is done; inaoAppellation may be null.
                BusinessResult<bool> isContexteResult = VinAlcRules.EstContexteChampagneRCA(vinAlc.Id, (va) => new BusinessResult<VinAlc> { Value = vinAlc }, (aop) => new BusinessResult<INAOAppellation> { Value = inaoAppellation }, estConcerneModuleRegistreDeCaveActif);

                businessResult.Merge(isContexteResult);
                // Merge copies only the messages, so the flag is copied separately.
                businessResult.Value = isContexteResult.Value;
            }

            return businessResult;
        }

        /// <summary>
        /// Donne le contenant d'un conditionnement
        /// </summary>
        /// <param name="condi">conditionnement</param>
        /// <returns></returns>
        public static ParametreCst.TypeContenant DonnerTypeContenant(Conditionnement condi)
        {
            Requires.NotNull(condi, "condi");
            // A non-Loge packaging gives the non-Loge container type; every Loge packaging maps to
            // the Loge type.
            if (condi.Loge == false)
            {
                return ParametreCst.TypeContenant.Vrac;
            }
            return ParametreCst.TypeContenant.Loge;
        }

        /// <summary>
        /// Donne le Vin/Alc d'un produit
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="donnerProduit"></param>
        /// <param name="donnerFamArt"></param>
        /// <param name="donnerVinAlc"></param>
        /// <returns></returns>
        public static BusinessResult<VinAlc> DonnerVinAlcDuProduit(
            Guid produitId,
            Func<Guid, BusinessResult<Produit>> donnerProduit,
            Func<Guid, BusinessResult<FamArt>> donnerFamArt,
            Func<Guid, BusinessResult<VinAlc>> donnerVinAlc)
        {
            BusinessResult<VinAlc> businessResult = new BusinessResult<VinAlc>();

            var produitResult = donnerProduit(produitId);
            businessResult.Merge(produitResult);
            // Each step runs only while no error has been merged, and stops silently when a lookup
            // returns no value; Value then stays null.
            if (businessResult.IsSuccess && produitResult.Value != null)
            {
                // A product without family is looked up with Guid.Empty, so donnerFamArt must
                // accept an empty id.
                var famArtResult = donnerFamArt(produitResult.Value.FamPdtId ?? Guid.Empty);
                businessResult.Merge(famArtResult);
                if (businessResult.IsSuccess && famArtResult.Value != null)
                {
                    var vinAlcResult = donnerVinAlc(famArtResult.Value.VinAlcId);
                    businessResult.Merge(vinAlcResult);
                    if (businessResult.IsSuccess && vinAlcResult.Value != null)
                    {
                        businessResult.Value = vinAlcResult.Value;
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Permet de retourner si le produit est accessible en fonction de son type et de la gestion d'emplacement
        /// </summary>
        /// <param name="produit">Le produit</param>
        /// <param name="depot">Le dépôt contenant l'emplacement de l'article</param>
        /// <returns>Retourne l'accessibilité du produit</returns>
        public static RightType DonnerAccessibiliteEmplacement(Produit produit, Depot depot)
        {
            // Location editing is allowed only for commercialisable products when both the product
            // and the depot manage locations; a null product or depot gives NonModifiable.
            if (produit != null
                && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal)
                && produit.GestionEmplacement
                && depot != null
                && depot.GestionEmplacement)
            {
                return RightType.Accessible;
            }
            else
            {
                return RightType.NonModifiable;
            }
        }
    }
}
