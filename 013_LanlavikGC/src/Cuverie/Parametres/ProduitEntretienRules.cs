using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
using static Lanlavik.GC.Common.BusinessErrorResCommon;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles de gestion sur les produits entretien
    /// </summary>
    public static class ProduitEntretienRules
    {
        /// <summary>
        /// Effectue les contrôles des attributs du produit entretien sans référencement
        /// </summary>
        /// <param name="produitEntretienAVerifier">Produit entretien</param>
        /// <returns>Résultat contenant les éventuelles erreurs remontées</returns>
        public static BusinessResult ControlerProduitSansReferencement(ProduitEntretien produitEntretienAVerifier)
        {
            // Unlike additives, only a null family is rejected here; an empty Guid passes.
            BusinessResult br = new BusinessResult();

            // Controle que l'id est renseigné
            if (produitEntretienAVerifier.FamilleProduitId.HasValue == false)
            {
                br.AddError<Guid?>(() => produitEntretienAVerifier.FamilleProduitId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.FamilleProduitIdObligatoire);
            }

            //Controle que le code est renseigné
            if (String.IsNullOrEmpty(produitEntretienAVerifier.Code))
            {
                br.AddError<string>(() => produitEntretienAVerifier.Code, ErreursGeneriques.DonneeObligatoire, ErreursCommunesCV.CodeObligatoire);
            }
            //Controle que le libellé est renseigné
            if (StringHelperGc.IsNullOrEmptyWithTrim(produitEntretienAVerifier.Libelle))
            {
                br.AddError<string>(() => produitEntretienAVerifier.Libelle, ErreursGeneriques.DonneeObligatoire, ErreursCommunesCV.LibelleObligatoire);
            }
            //Gestion Stock
            if (produitEntretienAVerifier.GestionStock)
            {
                //Controle que l'Unité Stock est renseignée
                if (String.IsNullOrEmpty(produitEntretienAVerifier.UniteStockId))
                {
                    br.AddError<string>(() => produitEntretienAVerifier.UniteStockId, ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.Produit.UniteStockObligatoire);
                }
                if (produitEntretienAVerifier.SeuilAlerteStock.HasValue)
                {
                    //Controler seuil alerte stock
                    if (produitEntretienAVerifier.SeuilAlerteStock.Value < 0)
                    {
                        br.AddError<double?>(() => produitEntretienAVerifier.SeuilAlerteStock, ErreursGeneriques.NombreDoitEtrePositif, BusinessErrorResCuverie.Produit.SeuilAlertePositif);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Effectue les contrôles des attributs du produit entretien suivant la notion de référencement
        /// </summary>
        /// <param name="produitEntretienAVerifier">Produit entretien modifié par l'utilisateur</param>
        /// <param name="stockNulProduitEntretien">Valeur du stock actuel</param>
        /// <returns>Résultat contenant les éventuelles erreurs remontées</returns>
        public static BusinessResult ControlerProduitReference(ProduitEntretien produitEntretienAVerifier, double? stockNulProduitEntretien)
        {
            // A null or zero stock skips the checks, which is how a creation and a product with no
            // stock get through.
            BusinessResult br = new BusinessResult();

            // Controles uniquement lors de la modif
            if (stockNulProduitEntretien.HasValue && stockNulProduitEntretien.Value != 0.0)     
            {
                // Controle inutilisable ou pas gestionStock
                if (produitEntretienAVerifier.GestionStock == false || produitEntretienAVerifier.Inutilisable)
                {
                    if (produitEntretienAVerifier.GestionStock == false)
                    {
                        br.AddError<bool>(() => produitEntretienAVerifier.GestionStock, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ErreursCommunesCV.GestionStockObligatoire);
                    }
                    if (produitEntretienAVerifier.Inutilisable)
                    {
                        br.AddError<bool>(() => produitEntretienAVerifier.Inutilisable, GestionCom.BusinessErrorKindsGestionCom.Produit.ProduitPossedantStock, GestionCom.BusinessErrorResGestionCom.Produit.ProduitPossedantStock);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Initialise le produit entretien.
        /// </summary>
        /// <param name="produitEntretienAInitialiser">Produit entretien à initialiser</param>
        public static void Initialiser(ProduitEntretien produitEntretienAInitialiser)
        {
            //Un Id
            produitEntretienAInitialiser.Id = Guid.NewGuid();
            // The stock unit is left untouched, unlike additives, since a cleaning product has no
            // type to derive it from.
            produitEntretienAInitialiser.GestionStock = false;
        }

        /// <summary>
        /// Duplique une entité produit entretien
        /// </summary>
        /// <param name="produitEntretienADupliquer">Produit entretien à dupliquer</param>
        /// <returns>Produit entretien dupliqué</returns>
        public static  ProduitEntretien DupliquerEntiteProduitEntretien(ProduitEntretien produitEntretienADupliquer)
        {
            ProduitEntretien produitEntretienDuplique = new ProduitEntretien();
            // The copy keeps the source Id; the caller must assign a new one before saving it as a
            // separate product.
            CloneableManager.DeepCopy(produitEntretienADupliquer, produitEntretienDuplique);
            return produitEntretienDuplique;
        }

        /// <summary>
        /// Retire les produits entretiens qui ne correspondent pas au filtre (famille, gestion de stock, type, inutilisable)
        /// </summary>
        /// <param name="listeProduitEntretien">Produits entretiens.</param>
        /// <param name="filtre">Le filtre des produits entretiens</param>
        /// <returns>Liste des produits entretiens après filtre</returns>
        public static IEnumerable<ProduitEntretien> FiltrerListeProduitsEntretien(IEnumerable<ProduitEntretien> listeProduitEntretien, ProduitEntretienLookupFilter filtre)
        {
            // Unlike the additive filter, unusable products are removed unless the filter asks to
            // include them, and an empty Guid family counts as set, so it matches only products
            // with that exact value.
            return listeProduitEntretien.Where(produitEntretien => (!filtre.FamilleProduitId.HasValue || GuidHelper.IsEqual(produitEntretien.FamilleProduitId, filtre.FamilleProduitId))
                                                       && (!filtre.GestionStock || produitEntretien.GestionStock)
                                                       && (!filtre.TypePdtEntretienId.HasValue || GuidHelper.IsEqual(produitEntretien.TypePdtEntretienId, filtre.TypePdtEntretienId))
                                                       && (filtre.InclureInutilisable || !produitEntretien.Inutilisable));
        }
    }
}
