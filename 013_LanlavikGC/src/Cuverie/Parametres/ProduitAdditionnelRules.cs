using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
using static Lanlavik.GC.Common.BusinessErrorResCommon;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles de gestion sur les produits additionnels
    /// </summary>
    public static class ProduitAdditionnelRules
    {
        /// <summary>
        /// Effectue les contrôles des attributs du produit additionnel sans gestion de stock
        /// </summary>
        /// <param name="additionnelAVerifier">Produit additionnel</param>
        /// <returns>Résultat contenant les éventuelles erreurs remontées</returns>
        public static BusinessResult ControlerProduitSansNotionDeStock(PdtAdditionnel additionnelAVerifier)
        {
            // All checks run and accumulate in one result, so the caller sees every missing field
            // at once rather than only the first.
            BusinessResult br = new BusinessResult();

            // Controle que l'id est renseigné
            if (GuidHelper.IsNullOrEmpty(additionnelAVerifier.FamilleProduitId))
            {
                // The family is required even though the property is nullable; an empty Guid
                // counts as missing, the same as null.
                br.AddError<Guid?>(() => additionnelAVerifier.FamilleProduitId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.FamilleProduitIdObligatoire);
            }

            //Controle que le code est renseigné
            if (String.IsNullOrEmpty(additionnelAVerifier.Code))
            {
                // The code is checked without trimming, so a code made only of spaces passes here
                // while the same label would fail below.
                br.AddError<string>(() => additionnelAVerifier.Code, ErreursGeneriques.DonneeObligatoire, ErreursCommunesCV.CodeObligatoire);
            }
            //Controle que le libellé est renseigné
            if (StringHelperGc.IsNullOrEmptyWithTrim(additionnelAVerifier.Libelle))
            {
                br.AddError<string>(() => additionnelAVerifier.Libelle, ErreursGeneriques.DonneeObligatoire, ErreursCommunesCV.LibelleObligatoire);
            }
            //Gestion Stock
            if (additionnelAVerifier.GestionStock)
            {
                //Controle que l'Unité Stock est renseignée
                if (String.IsNullOrEmpty(additionnelAVerifier.UniteStockId))
                {
                    // The stock unit and the alert threshold are only required when the product is
                    // stock-managed; otherwise they are not checked at all.
                    br.AddError<string>(() => additionnelAVerifier.UniteStockId, ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.Produit.UniteStockObligatoire);
                }
                if (additionnelAVerifier.SeuilAlerteStock.HasValue)
                {
                    //Controler seuil alerte stock
                    if (additionnelAVerifier.SeuilAlerteStock.Value < 0)
                    {
                        // Zero is accepted; only a strictly negative threshold is rejected, and a
                        // null threshold is allowed.
                        br.AddError<double?>(() => additionnelAVerifier.SeuilAlerteStock, ErreursGeneriques.NombreDoitEtrePositif, BusinessErrorResCuverie.Produit.SeuilAlertePositif);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Effectue les contrôles des attributs du produit additionnel suivant la notion de stock
        /// </summary>
        /// <param name="produitAdditionnelEnBase">Entité Produit Additionnel en base de données</param>
        /// <param name="produitAdditionnelAVerifier">Produit additionnel modifié par l'utilisateur</param>
        /// <param name="stockProduitAdditionnel">Valeur du stock actuel</param>
        /// <returns>Résultat contenant les éventuelles erreurs remontées</returns>
        public static BusinessResult ControlerProduitAvecNotionStock(PdtAdditionnel produitAdditionnelEnBase, PdtAdditionnel produitAdditionnelAVerifier, double? stockProduitAdditionnel)
        {
            BusinessResult br = new BusinessResult();

            #region on contrôle le type du produit additionnel modifié
            // A null stock means no stock figure exists, and then neither check below applies.
            if (stockProduitAdditionnel.HasValue)
            {
                //Si l'entité est existe en base (entité précédente nulle lors d'une création) 
                if (produitAdditionnelEnBase != null)
                {
                    //Le type ne doit pas changer
                    if (produitAdditionnelEnBase.TypePdtAdditionnel != produitAdditionnelAVerifier.TypePdtAdditionnel)
                    {
                        // The type may not change once a stock figure exists, because the stock
                        // unit depends on the type (litres for acid, kilos otherwise).
                        br.AddError<TypePdtAdditionnelEnum>(() => produitAdditionnelAVerifier.TypePdtAdditionnel, ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Produit.TypeNonModifiable);
                    }
                }
            }
            #endregion on contrôle le type du produit additionnel modifié

            #region si le stock ​n'est pas nul, on contrôle la gestion en stock du produit additionnel
            if (stockProduitAdditionnel.HasValue)
            {
                // This uses exact floating-point comparison, so any non-zero residue, even a tiny
                // one, counts as stock on hand.
                if (stockProduitAdditionnel.Value != 0.0)
                {
                    // Controle inutilisable ou pas gestionStock
                    if (produitAdditionnelAVerifier.GestionStock == false || produitAdditionnelAVerifier.Inutilisable)
                    {
                        if (produitAdditionnelAVerifier.GestionStock == false)
                        {
                            br.AddError<bool>(() => produitAdditionnelAVerifier.GestionStock, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ErreursCommunesCV.GestionStockObligatoire);
                        }
                        if (produitAdditionnelAVerifier.Inutilisable)
                        {
                            br.AddError<bool>(() => produitAdditionnelAVerifier.Inutilisable, GestionCom.BusinessErrorKindsGestionCom.Produit.ProduitPossedantStock, GestionCom.BusinessErrorResGestionCom.Produit.ProduitPossedantStock);
                        }
                    }
                }
            }
            #endregion si le stock ​n'est pas nul, on contrôle la gestion en stock du produit additionnel

            return br;
        }

        /// <summary>
        /// Initialise le produit additionnel.
        /// </summary>
        /// <param name="produitAdditionnelAInitialiser">Produit additionnel à initialiser</param>
        public static void Initialiser(PdtAdditionnel produitAdditionnelAInitialiser)
        {
            //Un Id
            produitAdditionnelAInitialiser.Id = Guid.NewGuid();
            // A new product starts with no stock management and an empty stock unit, so it passes
            // the stock checks in ControlerProduitSansNotionDeStock until the user turns stock
            // management on.
            produitAdditionnelAInitialiser.GestionStock = false;
            produitAdditionnelAInitialiser.TypePdtAdditionnel = TypePdtAdditionnelEnum.Sucre;
            produitAdditionnelAInitialiser.UniteStockId = String.Empty;
        }

        /// <summary>
        /// Duplique une entité produit additionnel
        /// </summary>
        /// <param name="produitAdditionnelADupliquer">Produit additionnel à dupliquer</param>
        /// <returns>Produit additionnel dupliqué</returns>
        public static PdtAdditionnel DupliquerEntiteProduitAdditionnel(PdtAdditionnel produitAdditionnelADupliquer)
        {
            PdtAdditionnel produitAdditionnelDuplique = new PdtAdditionnel();
            // The duplicate keeps the same Id as the source, because the copy replaces nothing;
            // the caller must set a new Id if the duplicate is to be saved separately.
            CloneableManager.DeepCopy(produitAdditionnelADupliquer, produitAdditionnelDuplique);
            return produitAdditionnelDuplique;
        }

        /// <summary>
        /// Calcule le libelle du stock du produit additionnel
        /// </summary>
        /// <param name="gestionStock">Gestion du stock</param>
        /// <param name="typeProduitAdditionnel">Type du produit additionnel</param>
        /// <param name="unitesStockCuve">Unités de stock</param>
        /// <returns>Le libelle du stock</returns>
        public static string CalculLibelleStock(bool? gestionStock, TypePdtAdditionnelEnum typeProduitAdditionnel, IEnumerable<GestionCom.Stock.UniteStock> unitesStockCuve)
        {
            // A null flag is treated the same as false.
            if (gestionStock.HasValue && gestionStock.Value)
            {
                // The unit comes from the product type rather than any stored UniteStockId, so the
                // label always follows the type.
                string uniteStockId = CalculUniteStock(typeProduitAdditionnel, gestionStock);

                // First() throws if the unit list has no entry with the computed code, so the list
                // passed in must contain both the volume unit and the kilogram unit.
                return unitesStockCuve.Where(uniteStock => uniteStock.Id == uniteStockId).Select(uniteStock => uniteStock.Libelle).First();
            }

            return string.Empty;
        }

        /// <summary>
        /// Calcule l'unité du stock du produit additionnel
        /// </summary>
        /// <param name="typeProduitAdditionnel">Type du produit additionnel</param>
        /// <param name="gestionStock">Gestion du stock</param>
        /// <returns>L'identifiant de l'unité du stock</returns>
        public static string CalculUniteStock(TypePdtAdditionnelEnum typeProduitAdditionnel, bool? gestionStock)
        {
            if (gestionStock.HasValue && gestionStock.Value)
            {
                // Acid is the only type kept in volume; sugar and every other type fall back to
                // kilograms.
                if (typeProduitAdditionnel == TypePdtAdditionnelEnum.Acide)
                {
                    return StockCst.UniteStockCode.Volume;
                }
                else
                {
                    return StockCst.UniteStockCode.KG;
                }
            }

            return string.Empty;
        }

        
        /// <summary>
        /// Retire les produits additionnels qui ne correspondent pas au filtre (gestion de stock, type de produit additionnel, famille)
        /// Et si la cuve est autonome on retire le sucre et le MCR.
        /// </summary>
        /// <param name="listeProduitsAdditionnels">Produits additionnels.</param>
        /// <param name="filtre">Le filtre des produits additionnels</param>
        /// <param name="estCuveAutonome">Est une cuve autonome ou pas.</param>       
        /// <returns>Liste des produits additionnels après filtre</returns>
        public static IEnumerable<PdtAdditionnel> FiltrerListeProduitsAdditionnels(IEnumerable<PdtAdditionnel> listeProduitsAdditionnels, PdtAdditionnelLookupFilter filtre, bool estCuveAutonome)
        {
            // Each criterion is skipped when the filter leaves it unset, so an empty filter keeps
            // every product; unusable products are never removed here.
            IEnumerable<PdtAdditionnel> listeProduitsAdditionnelsResultatFiltre = listeProduitsAdditionnels.Where(pdtAdditionnel =>
                    !(filtre.GestionStock && !pdtAdditionnel.GestionStock)
                    && !(filtre.TypeProduitAdditionnel.HasValue && pdtAdditionnel.TypePdtAdditionnel != filtre.TypeProduitAdditionnel.GetValueOrDefault())
                    && (GuidHelper.IsNullOrEmpty(filtre.FamilleProduitId) || GuidHelper.IsEqual(pdtAdditionnel.FamilleProduitId, filtre.FamilleProduitId)));

            // For a standalone vat, sugar and MCR are excluded by matching the code
            // (case-insensitive), not by product type.
            if (estCuveAutonome)
            {
                listeProduitsAdditionnelsResultatFiltre = listeProduitsAdditionnelsResultatFiltre.Where(x => !String.Equals(x.Code, GestionCom.Produits.ProduitCst.CodeProduitCst.SUCRE, StringComparison.OrdinalIgnoreCase) &&
                                 !String.Equals(x.Code, GestionCom.Produits.ProduitCst.CodeProduitCst.MCR, StringComparison.OrdinalIgnoreCase));
            }

            // The result is a deferred query, so it is evaluated again on each enumeration against
            // the source list as it is then.
            return listeProduitsAdditionnelsResultatFiltre;
        }

        /// <summary>
        /// Donne l'unité d'utilisation du contenu du produit addtionnel
        /// </summary>
        /// <param name="typePdtAdditionnel">Type du produit additionnel concerné</param>
        /// <returns>unité contenu produit additionnel</returns>
        public static string DonnerUniteUtilisationContenuPdtAdditionnel(TypePdtAdditionnelEnum typePdtAdditionnel)
        {
            // Types other than sugar and acid get an empty unit rather than an error.
            string uniteContenu = string.Empty;
            switch (typePdtAdditionnel)
            {
                case TypePdtAdditionnelEnum.Sucre:
                    uniteContenu = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuKg");
                    break;
                case TypePdtAdditionnelEnum.Acide:
                    uniteContenu = ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuL");
                    break;
            }
            return uniteContenu;
        }
    }
}
